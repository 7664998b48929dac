/*
 * A trigger type that adds nothing to TriggerData_Base; its constructor is empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;

namespace ENGINE
{
    public class TriggerData_Collector : ENGINE.TriggerData_Base
    {
        public TriggerData_Collector()
        {
        }
    }
}
