/*
 * Declares two empty classes with only parameterless constructors and no fields or methods.
 */
namespace TheGame
{
    public class RawData_BrickObjs
    {
        public RawData_BrickObjs()
        {
        }
    }

    public class RawData_BrickAnim
    {
        public RawData_BrickAnim()
        {
        }
    }
}
