/*
 * Base entry of a modifier stack: holds a name and an active flag, with empty virtual update and
 * draw hooks for subclasses. The draw hook receives a trigger.
 */
namespace WORLD_3D
{
    using ENGINE;
    using System.Xml.Serialization;
    using TheGame;

    public class ModiferStack_Base
    {
        protected bool m_bActive = true;
        protected string m_sName = "Base";

        public string GetModName()
        {
            return this.m_sName;
        }

        public void SetActive(bool _bAvtive)
        {
            this.m_bActive = _bAvtive;
        }

        public virtual void MOD_Updater()
        {
        }

        public virtual void MOD_Draw(TriggerData_Base _THIS)
        {
        }
    }
}
