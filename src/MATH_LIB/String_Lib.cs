/*
 * Wraps text greedily: it splits on single spaces, keeps at most _nMaxWords words, and starts a
 * new line whenever the current line plus the next word would reach _nLineWidth.
 */
using System;

namespace MATH_LIB
{
    public class String_Lib
    {
        public static string AutoParse(int _nLineWidth, string _sMasterText, int _nMaxWords)
        {
            string sFinal = "";
            string sText = _sMasterText;

            string[] sWords = sText.Split(' ');
            string sLineBuffer = "";
            int nWordCount = sWords.Length;
            if (nWordCount > _nMaxWords)
            {
                nWordCount = _nMaxWords;
            }
            for (int nWord = 0; nWord < nWordCount; nWord++)
            {
                string sWordTemp = sWords[nWord];
                // With width 10 and "aaa bbb ccc": "aaa " (0+3), then "aaa bbb " (4+3), then 8+3 =
                // 11 is not below 10, so the result is "aaa bbb ", a newline, then "ccc ". Every
                // line keeps its trailing space.
                if ((sLineBuffer.Length + sWordTemp.Length) < _nLineWidth)
                {
                    sLineBuffer = sLineBuffer + sWordTemp + " ";
                }
                else
                {
                    sFinal = sFinal + sLineBuffer + "\n";
                    sLineBuffer = sWordTemp + " ";
                }
            }
            sFinal = sFinal + sLineBuffer;
            return sFinal;
        }
    }
}
