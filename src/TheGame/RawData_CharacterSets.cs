/*
 * Registers character-type entries for three maps in Game1.m_gGameData.m_Characters. The
 * constructor works entirely through side effects, so the instance needs no keeping. Each block
 * calls Add for a map and then AddType once for _PLAYER and once for each of CHAR_1 to CHAR_23,
 * which makes 24 entries per map. A new map should follow the same pattern.
 */
namespace TheGame
{
    public class RawData_CharacterSets
    {


        public RawData_CharacterSets()
        {
            // MAP_TEST1 comes first; its Add call comes before all of its AddType calls.
            Game1.m_gGameData.m_Characters.Add((int)MAP_LIST.MAP_TEST1);
            // In this map, the player and CHAR_1 both pass 0, 1, 1. In the two maps below, the
            // last two positions hold a MODELS value instead.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS._PLAYER      , 0, 1, 1);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_1, 0, 1, 1);
            // From CHAR_2 on, every entry in this map passes 0, 0, 0.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_2, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_3, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_4, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_5, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_6, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_7, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_8, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_9, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_10, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_11, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_12, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_13, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_14, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_15, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_16, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_17, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_18, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_19, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_20, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_21, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_22, 0, 0, 0);
            // CHAR_23 ends the list, and each map repeats the same list.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_TEST1, (int)CHARACTERS.CHAR_23, 0, 0, 0);



            // The second map's block follows the same order: Add first, then the player and the 23
            // numbered characters.
            Game1.m_gGameData.m_Characters.Add((int)MAP_LIST.MAP_Menu_Game_Win_00);
            // Only the player entry here is non-zero, with 1 and the same MODELS value in both
            // model positions.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS._PLAYER, 1, (int)MODELS.MOD_Medal_Gold, (int)MODELS.MOD_Medal_Gold);
            // CHAR_1 to CHAR_23 all pass 0, 0, 0 in this map, unlike MAP_TEST1, where CHAR_1
            // matches the player.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_1, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_2, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_3, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_4, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_5, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_6, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_7, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_8, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_9, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_10, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_11, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_12, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_13, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_14, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_15, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_16, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_17, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_18, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_19, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_20, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_21, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_22, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_Game_Win_00, (int)CHARACTERS.CHAR_23, 0, 0, 0);

            // The third map repeats the second map's layout with a different model for the player.
            Game1.m_gGameData.m_Characters.Add((int)MAP_LIST.MAP_Menu_559);
            // As in the second map, the player passes 1 and one MODELS value twice.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS._PLAYER, 1, (int)MODELS.MOD_Shapes_Outter, (int)MODELS.MOD_Shapes_Outter);
            // The remaining entries in this map all pass 0, 0, 0.
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_1, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_2, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_3, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_4, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_5, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_6, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_7, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_8, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_9, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_10, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_11, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_12, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_13, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_14, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_15, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_16, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_17, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_18, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_19, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_20, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_21, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_22, 0, 0, 0);
            Game1.m_gGameData.m_Characters.AddType((int)MAP_LIST.MAP_Menu_559, (int)CHARACTERS.CHAR_23, 0, 0, 0);


        }



    }
}
