/*
 * Keeps one shared table, created on first request, recording which cars and game modes are locked
 * and how many golds each one needs. The constructor fills two parallel pairs of arrays through
 * SetCarLocked and SetGameMode: a count above zero sets the lock flag to 1, and zero or less sets
 * it to 0. The query methods read these flags, and the unlock methods clear a flag but keep its
 * gold count. IsGameModesUseable first rules out certain modes for the car player 0 is driving,
 * and only then checks the lock flag.
 */
using System;

using ENGINE;
using System.Xml.Serialization;

namespace CAR_3D
{
   public  class TABLE_LockedCars
   {
       /// <summary>
       /// Null until the first call to GetLockedCarsTable, which creates it; every later call
       /// returns this same instance.
       /// </summary>
       public static TABLE_LockedCars         ms_TABLE_LockedCars;

       /// <summary>
       /// Indexed by the car enum cast to Int32, so a car value must be below 5 or the access
       /// throws; 1 means locked and 0 means usable. m_LockedGoldsNeeded uses the same indexes.
       /// </summary>
       public Int32[]                         m_LockedCarsTable;
       public Int32[]                         m_LockedGoldsNeeded;
    
       /// <summary>
       /// Six slots indexed by the game mode enum; a slot the constructor does not set keeps the
       /// default 0, which means unlocked with a price of 0 golds.
       /// </summary>
       public Int32[]                         m_LockedGameModesTable;
       public Int32[]                         m_LockedGameModesGoldsNeeded;

       public TABLE_LockedCars()
       {
		    m_LockedCarsTable   = new Int32[5];
		    m_LockedGoldsNeeded = new Int32[5];

		    m_LockedGameModesTable        = new Int32[6];
		    m_LockedGameModesGoldsNeeded  = new Int32[6];

		    SetCarLocked(Table_Car_Discription.CARS.CARS_JEEP_LEFTHAND, 0);
		    SetCarLocked(Table_Car_Discription.CARS.CARS_START, 0);

		    SetCarLocked(Table_Car_Discription.CARS.CARS_QUAD_BIKE, 7);
		    SetCarLocked(Table_Car_Discription.CARS.CARS_SIDE_BY_SIDE, 15);
		    SetCarLocked(Table_Car_Discription.CARS.CARS_MONSTER_JEEP, 25);

		    SetGameMode(CARGAMEMODE.GATE, 0);
		    SetGameMode(CARGAMEMODE.AVATAR_PICKUP, 2);
		    SetGameMode(CARGAMEMODE.PARKING, 6);
		    SetGameMode(CARGAMEMODE.AVATAR_DEFENDER, 12);
		    SetGameMode(CARGAMEMODE.MOLE_CHASER, 18);

       }

       /// <summary>
       /// The flag and the count are always written together. For example, a count of 7 gives flag
       /// 1 and 7 golds, while 0 or a negative count gives flag 0 and stores that count unchanged.
       /// </summary>
       public void SetCarLocked(Table_Car_Discription.CARS _nCar, Int32 nCount)
       {

		    if (nCount > 0)
		    {
			    m_LockedCarsTable[(Int32) _nCar]   = (Int32)1;
			    m_LockedGoldsNeeded[(Int32) _nCar] = nCount;
		    }
		    else
		    {
			    m_LockedCarsTable[(Int32)_nCar] = (Int32)0;
			    m_LockedGoldsNeeded[(Int32) _nCar] = nCount;
		    }
       }

       public void SetGameMode(CARGAMEMODE _GameMode, Int32 nCount)
       {
	       if (nCount > 0)
	       {
		       m_LockedGameModesTable[(Int32) _GameMode]        = 1;
		       m_LockedGameModesGoldsNeeded[(Int32) _GameMode]  = nCount;
	       }
	       else
	       {
		       m_LockedGameModesTable[(Int32) _GameMode] = 0;
		       m_LockedGameModesGoldsNeeded[(Int32) _GameMode] = nCount;
	       }
       }


	    public static TABLE_LockedCars GetLockedCarsTable()
        {
		    if (ms_TABLE_LockedCars == null)
		    {
			    ms_TABLE_LockedCars = new TABLE_LockedCars();
		    }

		    return ms_TABLE_LockedCars;


	    }
    
        public bool IsVehicleUseable(Table_Car_Discription.CARS _eIndex)
        {
		   if (m_LockedCarsTable[(Int32) _eIndex] == 0)
		   {
			    return true;
		   }

		   return false;
	    }

        /// <summary>
        /// Only the flag is cleared, so NeededGoldsToUnlockCar still returns the original price
        /// afterwards.
        /// </summary>
        public void SetUnlockCar(Table_Car_Discription.CARS _eIndex)
        {
		    m_LockedCarsTable[(Int32) _eIndex] = 0;
	    }

	    public Int32  NeededGoldsToUnlockCar(Table_Car_Discription.CARS _eIndex)
        {
		    return m_LockedGoldsNeeded[(Int32) _eIndex];
	    }

	    public Int32 NeededGoldsToUnlockGameMode(CARGAMEMODE _eGameMode)
        {
		    return m_LockedGameModesGoldsNeeded[(Int32) _eGameMode];
	    }

        public bool IsGameModesUseable(CARGAMEMODE _eGameMode)
        {

            // The car checks below use player 0's current car and return false even when the mode
            // itself is unlocked.
            PlayerGamerData pData = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            if (pData.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_QUAD_BIKE)
            {
                if (_eGameMode == CARGAMEMODE.AVATAR_PICKUP || _eGameMode == CARGAMEMODE.AVATAR_DEFENDER)
                {
                    return false;
                }
            }

            if (pData.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_MONSTER_JEEP)
            {
                if (_eGameMode == CARGAMEMODE.GATE || _eGameMode  == CARGAMEMODE.PARKING  || _eGameMode == CARGAMEMODE.MOLE_CHASER)
                {
                    return false;
                }
            }

            // Each of these three cars is barred from MOLE_CHASER only.
            if (pData.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_JEEP_LEFTHAND &&  _eGameMode == CARGAMEMODE.MOLE_CHASER)
            {
                    return false;
            }

            if (pData.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_START && _eGameMode == CARGAMEMODE.MOLE_CHASER)
            {
                return false;
            }

            if (pData.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_SIDE_BY_SIDE && _eGameMode == CARGAMEMODE.MOLE_CHASER)
            {
                return false;
            }

		    // Reached only when no car rule applied; the lock flag alone then decides, and
		    // SetUnlockGameMode sets it to 0.
		    if (m_LockedGameModesTable[(Int32) _eGameMode] == 0)
		    {
			    return true;
		    }

		    return false;
	    }

        public void SetUnlockGameMode(CARGAMEMODE _eGameMode)
        {
            m_LockedGameModesTable[(Int32)_eGameMode] = 0;
        }
       
    }
}
