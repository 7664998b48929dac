/*
 * Holds a single static table of twelve integers that can be read directly from the class, with no
 * instance needed; the empty constructor does no work.
 */
using System;
using Microsoft.Xna.Framework;
using ENGINE;
using Microsoft.Xna.Framework.GamerServices;

namespace CAR_3D
{
    public class Table_Color
    {
        public Table_Color()
        {
        }

        /// <summary>
        /// Valid indexes run from 0 to 11, and any index outside that range throws. Index 0 holds
        /// the same value as indexes 10 and 11.
        /// </summary>
        public static Int32[] ColorTable = { 
                                                93     ,
	                                            12     ,
                                                15     ,
                                                16     ,
                                                17     ,
                                                18     ,
                                                21     ,
                                                22     ,
                                                23     ,
                                                25     ,
                                                93     ,
			                                    93     
                                                };
    }
}
