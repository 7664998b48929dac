/*
 * Declares the model file table. An entry's array index is the model ID that other code uses to
 * look it up, as Page_Manager does with m_Models[_nModelID].
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace ENGINE
{
    public class Model_Manager : GD_Manager
    {
        /// <summary>
        /// Null slots mark IDs with no model; Page_Manager's IsModelLoad and RequestLoadModelIfNot
        /// return false for them without queueing a load. The last five entries have no index
        /// comment and sit at 41 to 45. Keep positions fixed, because inserting or removing an
        /// entry renumbers every ID after it.
        /// </summary>
        public ModelData[] m_Models = {
			null												//0
			,new ModelData("Shape_Box.x")						//1
			,new ModelData("Shape_BackGround.x",1)				//2
			,new ModelData("Shape_TwoA.x")						//3
			,new ModelData("Shape_X.x")							//4
			,new ModelData("Shape_C.x")							//5
			,new ModelData("Grid.x",1)							//6
			,new ModelData("Selector.x")							//7
			,new ModelData("Shape_TwoB.x")							//8
			,new ModelData("Shape_T.x")							//9
			,new ModelData("test2.x")							//10
			,new ModelData("Shape_L.x")							//11
			,new ModelData("Shape_Three.x")							//12
			,new ModelData("Shape_2D_Box.x",1)							//13
			,new ModelData("Shape_ZigZagA.x")							//14
			,new ModelData("Shape_ZigZagB.x")							//15
			,new ModelData("",1)							//16
			,new ModelData("",1)							//17
			,new ModelData("Shape_Up_L.x")							//18
			,new ModelData("Shape_Small_L.x")							//19
			,new ModelData("None",1)							//20
			,new ModelData("Shape_Single.x")							//21
			,new ModelData("Medal.x",1)							//22
			,null												//23
			,null												//24
			,new ModelData("Title.x",1)							//25
			,new ModelData("MainBody.x",1)							//26
			,new ModelData("Arrow.x",1)							//27
			,new ModelData("Shape_Outter.x",1)							//28
			,null	//29
			,null	//30
			,null	//31
			,null 	//32
			,null 	//33
			,null 	//34
			,null	//35
			,null 	//36
			,null 	//37
			,null 	//38
			,null 	//39
			,null 	//40
			,new ModelData("Ring.x",2)
			,new ModelData("SemiSphere.x",2)
			,new ModelData("SemiSphereRing.x",2)
			,new ModelData("Sphere.x",2)
			,new ModelData("cly.x",2)
            
        };
        
        /// <summary>
        /// Resets the manager through the base EmptyAll as soon as it is built.
        /// </summary>
        public Model_Manager()
        {
            EmptyAll();
        }
    }
}
