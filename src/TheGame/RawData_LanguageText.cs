/*
 * Fills the game's language table when the object is constructed. Each Add call passes an id
 * followed by three text variants. The object keeps no state of its own, so creating it is what
 * registers the text.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using ENGINE;

namespace TheGame
{
    public class RawData_LanguageText
    {
        public RawData_LanguageText()
        {
            Game1.m_gGameData.m_Language.Add(1,"Hello","Hello","Hello");
            Game1.m_gGameData.m_Language.Add(2,"Start Game","Start Game","Start Game");
            Game1.m_gGameData.m_Language.Add(3,"Hello World","Hello World","Hello World");

            // The three entries below share id -1, while the numbered entries each have their own
            // id.
            Game1.m_gGameData.m_Language.Add(-1,"MoreTExt","MoreTExt","MoreTExt");
            Game1.m_gGameData.m_Language.Add(-1,"Level Over","Level Over","Level Over");
            Game1.m_gGameData.m_Language.Add(-1,"NEXT","NEXT","NEXT");

            // Id 0 is added after ids 1 to 3, so the ids are not in insertion order. Its second
            // and third variants carry (fr) and (gr) tags and its third text differs, while most
            // entries repeat the same text three times.
            Game1.m_gGameData.m_Language.Add(0,"Play Game","Play Game(fr)","Single Player(gr)");
            Game1.m_gGameData.m_Language.Add(4,"Local Multiplayer","Local Multiplayer","Local Multiplayer");
            Game1.m_gGameData.m_Language.Add(5,"Online Multiplayer","Online Multiplayer","Online Multiplayer");
            Game1.m_gGameData.m_Language.Add(6,"Customize Teams","Customize Teams","Customize Teams");
            Game1.m_gGameData.m_Language.Add(7,"Options","Options","Options");
            Game1.m_gGameData.m_Language.Add(8,"HiScore","HiScore","HiScore");
            Game1.m_gGameData.m_Language.Add(9,"Return To Arcade","Return To Arcade","Return To Arcade");

            // Only the first variant carries the |A|, |B| and |X| markers; ids 11 to 13 hold each
            // marker on its own.
            Game1.m_gGameData.m_Language.Add(10,"Press |A| To |B| Start |X| Game","Press","Press");
            Game1.m_gGameData.m_Language.Add(11,"|A|","|A|","|A|");
            Game1.m_gGameData.m_Language.Add(12,"|B|","|B|","|B|");
            Game1.m_gGameData.m_Language.Add(13,"|X|","|X|","|X|");

            Game1.m_gGameData.m_Language.Add(14,"Yes","Yes","Yes");
            Game1.m_gGameData.m_Language.Add(15,"No","No","No");
            // The line break and leading spaces are part of the text, and the first variant is
            // padded more than the other two.
            Game1.m_gGameData.m_Language.Add(16,"      Are you sure\n    you wish to exit ?","  Are you sure\n you wish to exit ?","  Are you sure\n you wish to exit ?");

            Game1.m_gGameData.m_Language.Add(17,"|A| SELECT","|A| SELECT","|A| SELECT");
            Game1.m_gGameData.m_Language.Add(18,"|B| BACK","|B| BACK","|B| BACK");
            Game1.m_gGameData.m_Language.Add(19,"Purchase Game","Purchase Game","Purchase Game");
        }
    }
}
