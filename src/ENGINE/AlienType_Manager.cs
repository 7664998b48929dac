/*
 * Holds a fixed table of alien type records indexed by id, with five entries filled in the
 * constructor and the rest left for Add to fill.
 */
namespace ENGINE
{
    public class AlienType_Manager : GD_Manager
    {
        /// <summary>
        /// Has 45 slots, so valid ids are 0 to 44; any slot not filled by the constructor or Add
        /// stays null.
        /// </summary>
        public AlienTypeData[] m_AlienTypes;

        public AlienType_Manager()
        {
            m_AlienTypes = new AlienTypeData[45];

            m_AlienTypes[1] = new AlienTypeData(1, 1, 0, 1, ALIEN_CAST.PLAYER, 0);
            m_AlienTypes[2] = new AlienTypeData(1, 2, 0, 3, ALIEN_CAST.PLAYER, 0);

            m_AlienTypes[36] = new AlienTypeData(0, 28, 0, 1, ALIEN_CAST.Alien, 0);
            m_AlienTypes[38] = new AlienTypeData(0, 30, 0, 1, ALIEN_CAST.SPARK_CONTROLLER, 0);  //Spark

            m_AlienTypes[44] = new AlienTypeData(0, 0, 0, 1, ALIEN_CAST.Timer_Cloner, 0);
        }

        public override void Load_RawData()
        {

        }

        public void Add(int id,
                        int StageId,
                        int CharSetId,
                        int Collision,
                        int BrickFloor,

                        int BaseType,
                        int HitStageId 
                        )
        {

            // Replaces any record already at this id with a new one, so a repeated id keeps only
            // the last call's values.
            m_AlienTypes[id] = new AlienTypeData();

            m_AlienTypes[id].m_StageId = StageId;
            m_AlienTypes[id].m_CharSetId = CharSetId;

            m_AlienTypes[id].m_Collision = Collision;
            m_AlienTypes[id].m_BrickFloor = BrickFloor;

            m_AlienTypes[id].m_BaseType = BaseType;

            m_AlienTypes[id].m_HitStageId = HitStageId;
        }

    }


}
