/*
 * Three classes whose parameterless constructors do nothing and which hold no data.
 */
namespace TheGame
{
    public class RawData_SkinAnim3D
    {
        public RawData_SkinAnim3D()
        {
        }
    }

    public class RawData_Particle3D
    {
        public RawData_Particle3D()
        {
        }
    }

    public class RawData_Book
    {
        public RawData_Book()
        {
        }
    }
}
