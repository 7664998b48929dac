/*
 * Plays a graphic script for one sprite. p_Display holds one live KeyBase per node slot of a 2D or
 * 3D script, and each NextFrame call advances m_CurrentFrame by one step. A step copies draw ids,
 * plays sound nodes on their start frame, runs event commands, adds per-step deltas, and then
 * overwrites slots from any keyframe stored for the current frame. Both NextFrame versions fetch
 * the script again from AnimData.m_AnimId, so p_Display must have been built by ReSetGScript or
 * ReSetGScript_3D from that same id; PLAY_GS_ANIM rebuilds both together. The DrawFrame overloads,
 * CanWeMoveTo and GetGraphicsScriptSize then read the live slots.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;
using ENGINE;
using TheGame;


namespace ENGINE
{
    public class KeyBase_Game
    {
        /// <summary>
        /// The script frame being stepped. ReSetGScript and ReSetGScript_3D set it to 0, and
        /// NextFrame adds one per call unless an event returns early. GOTO events overwrite it, and
        /// it wraps to 0 once it passes the script length.
        /// </summary>
        public int m_CurrentFrame;
        /// <summary>
        /// Slot count, set to the script's highest node id plus one. It starts at 0, which lets
        /// ExitScript run before p_Display exists. If the script lookup returns null, it keeps its
        /// previous value.
        /// </summary>
        public int m_Total;
        public int m_XOffSet;
        public int m_YOffSet;
        /// <summary>
        /// The 3D NextFrame reads this flag through AnimData.m_pGraphicScript for the two stood-on
        /// trigger checks; nothing in this class sets it.
        /// </summary>
        public bool m_bPlayerStoodOn;

        /// <summary>
        /// Live per-node state, indexed like the script's m_NodeList. Entries stay null where the
        /// node list has no node, and every loop skips those.
        /// </summary>
        public KeyBase[] p_Display;

        public KeyBase_Game(int _id)
        {
            ReSetGScript(_id);
        }

        /// <summary>
        /// _b3D picks the 3D builder, which also knows model and camera node types; otherwise this
        /// builds the same way as the one-argument constructor.
        /// </summary>
        public KeyBase_Game(int _id, bool _b3D)
        {
              //Camera Version
            if(_b3D)
            {
                ReSetGScript_3D(_id);
            }
            else
            {
                ReSetGScript(_id);
            }
        }

        public void ReSetGScript(int _id)
        {
            // Lets the slots of any previous script run NodeExit before the array is replaced. On
            // a new object m_Total is 0, so the loop does nothing and the still-null p_Display is
            // never touched.
            ExitScript();           
            m_CurrentFrame = 0;         

            // A null result leaves p_Display and m_Total as they were, even though their slots
            // have already received NodeExit.
            GScriptData _pGraphicScript = Animation_2D.GetGraphicScriptData(_id);

            if (_pGraphicScript != null)
            {
                // The size comes from the highest node id, not from a node count, so gaps in the
                // ids become null slots. For example, a highest id of 4 gives m_Total 5 and slots
                // 0 to 4. m_NodeList must have at least that many entries.
                m_Total = _pGraphicScript.GetMaxNodeId() + 1;
                p_Display = new KeyBase[m_Total];

                for (int I = 0; I < m_Total; I++)
                {
                    if (_pGraphicScript.m_NodeList[I] != null)
                    {
                        // Each listed node type gets its matching KeyBase subclass built with 0.
                        // Any type not listed falls back to a plain KeyBase, which still takes
                        // part in the delta steps and in drawing.
                        if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.MAP)
                            p_Display[I] = new KeyBase_Map(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.FRAME)
                            p_Display[I] = new KeyBase_Frame(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.TEXT)
                            p_Display[I] = new KeyBase_Text(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.PARTICLE)
                            p_Display[I] = new KeyBase_Particle(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.LINE)
                            p_Display[I] = new KeyBase_Line(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.SOUND)
                            p_Display[I] = new KeyBase_Sound(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.EVENT)
                            p_Display[I] = new KeyBase_Event(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.ANIMATION)
                            p_Display[I] = new KeyBase_Anim(0);
                        else
                            p_Display[I] = new KeyBase(0);
                    }
                }
            }
        }

        /// <summary>
        /// Same as ReSetGScript, but reads the 3D script store and also maps MODEL_3D and CAMERA_3D
        /// nodes. It is the builder that matches the 3D NextFrame, which fetches its script from
        /// the same store.
        /// </summary>
        public void ReSetGScript_3D(int _id)
        {
            ExitScript();
            m_CurrentFrame = 0;

            GScriptData_3D _pGraphicScript = Animation_3D.GetGraphicScriptData(_id);

            if (_pGraphicScript != null)
            {
                m_Total = _pGraphicScript.GetMaxNodeId() + 1;
                p_Display = new KeyBase[m_Total];

                for (int I = 0; I < m_Total; I++)
                {
                    if (_pGraphicScript.m_NodeList[I] != null)
                    {
                        if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.MAP)
                            p_Display[I] = new KeyBase_Map(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.FRAME)
                            p_Display[I] = new KeyBase_Frame(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.TEXT)
                            p_Display[I] = new KeyBase_Text(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.PARTICLE)
                            p_Display[I] = new KeyBase_Particle(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.LINE)
                            p_Display[I] = new KeyBase_Line(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.SOUND)
                            p_Display[I] = new KeyBase_Sound(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.EVENT)
                            p_Display[I] = new KeyBase_Event(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.ANIMATION)
                            p_Display[I] = new KeyBase_Anim(0);                        
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.MODEL_3D)
                            p_Display[I] = new KeyBase_Model_3D(0);
                        else if (_pGraphicScript.m_NodeList[I].m_NodeType == NodeGS_Base.NODETYPE.CAMERA_3D)
                            p_Display[I] = new KeyBase_Camera_3D(0);
                        else
                            p_Display[I] = new KeyBase(0);
                    }
                }
            }
        }

        /// <summary>
        /// Always returns entry 0 of the global map list, whatever script is playing.
        /// </summary>
        public MapData GetCurrentMap()
        {
            return (Game1.m_gGameData.m_Maps.Maps[0]);
        }

        /// <summary>
        /// Sound control owned by the running game code; NextFrame plays SOUND nodes through it.
        /// </summary>
        public SoundControl GetSound()
        {
            return (Game1.m_gGameBase.GetGameCode().m_SoundControl);
        }

        /// <summary>
        /// Notifies each live slot that the script is ending. The slots stay in p_Display, so the
        /// draw methods still see them until a ReSetGScript call replaces the array.
        /// </summary>
        public void ExitScript()
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    p_Display[I].NodeExit(this);
                }
            }
        }

        /// <summary>
        /// Item lookup shared by the EVENT_ helpers, which scan every index from 0 to MAX_ITEMS -
        /// 1.
        /// </summary>
        public Base_Items GetItem(int _index)
        {
           return Game1.m_gGameBase.GetGameCode().GetItem(_index);
        }

        /// <summary>
        /// False when _Sphere touches a mesh bound of a shown model node flagged for detection.
        /// Nodes are placed as DrawNode3D places them: the key position from _Pos, turned by the
        /// key angle about Y. _Anim is the animation playing this script.
        /// </summary>
        public bool CanWeMoveTo(Animation_3D _Anim, BoundingSphere _Sphere, Vector3 _Pos)
        {
            for (int I = 0; I < m_Total; I++)
            {
                KeyBase KB = p_Display[I];
                // Only shown, detection-flagged slots with a non-negative frame can block.
                // NextFrame sets the frame to -1 once a node's run is over, so ended nodes never
                // block.
                if (KB == null || !KB.m_bDetec || !KB.m_bDisplay || KB.m_KeyFrame.m_Frame < 0)
                    continue;
                // The slot's frame number is used directly as the model index, so for model nodes
                // the frame key selects which model is tested.
                ModelData MD = Game1.m_gGameData.m_Models.m_Models[KB.m_KeyFrame.m_Frame];
                if (MD == null || MD.GetModel() == null)
                    continue;
                // Rotation comes first and translation second, so each mesh turns about its own
                // origin and is then placed at _Pos plus the key offset. Swapping the order would
                // swing the mesh around the world origin instead.
                Matrix World = Matrix.CreateRotationY(KB.m_KeyRotation.m_Angle) *
                    Matrix.CreateTranslation(_Pos + new Vector3(KB.m_KeyPosition.m_X, KB.m_KeyPosition.m_Y, KB.m_KeyPosition.m_Z));
                foreach (ModelMesh Mesh in MD.GetModel().Meshes)
                {
                    // The mesh's local bounding sphere is moved into place by World before the
                    // test, and the first overlap ends the search.
                    if (Mesh.BoundingSphere.Transform(World).Intersects(_Sphere))
                        return false;
                }
            }
            // Also returned when no slot qualifies, including when m_Total is 0.
            return true;
        }

        /// <summary>
        /// Steps the 2D script one frame for one sprite. Slots are processed in index order. A
        /// return inside the event switch ends the step early: later slots keep their old state and
        /// m_CurrentFrame is not advanced, so the same frame is evaluated again on the next call.
        /// The CHECK_ events rely on this to hold the script on one frame until their condition is
        /// met. Several commands test _pSprite for null, while the others use it directly.
        /// </summary>
        public void NextFrame(Animation_2D AnimData, SpriteData _pSprite)
        {
            GScriptData _pGraphicScript = Animation_2D.GetGraphicScriptData(AnimData.m_AnimId);
           
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    NodeGS_Base _NodeBase = _pGraphicScript.m_NodeList[I];

                    // Copied every step because the DrawFrame overloads treat draw id 1 specially.
                    p_Display[I].m_DrawId = _NodeBase.m_DrawId;

                    if (_NodeBase.m_NodeType == NodeGS_Base.NODETYPE.SOUND)
                    { 
                        // Plays once per pass through the node's start frame, so wrapping or a
                        // GOTO that reaches that frame again replays the sound.
                        if (_NodeBase.m_Start == m_CurrentFrame)
                        {
                            NodeGS_Sound _NodeSound = (NodeGS_Sound)_NodeBase;                            

                            // Any exception from playback is discarded so the rest of the step
                            // still runs.
                            try
                            {
                                GetSound().PlaySoundEffect(_NodeSound.m_SoundID);
                            }
                            catch
                            {
                            }
                        }
                    }

                    //Check if there is any event triggers happening!!!
                    if(_NodeBase.m_NodeType==NodeGS_Base.NODETYPE.EVENT)
                    {
                        NodeGS_Event  Event = (NodeGS_Event)_NodeBase;

                        // This first switch runs on every step for an event node, not only on its
                        // start frame. Its commands act on slot I + 1, so the affected frame node
                        // must sit directly after the event in the node list, and the event cannot
                        // be the last slot.
                        switch (Event.m_command)
                        {
                            case (int)GS_EVENT_ID.UPDATE_XOFFSET_FRAME:


                                // Nothing happens without a sprite or when the next slot is empty.
                                if ((p_Display[I + 1] != null) && (_pSprite != null))
                                {

                                    NodeGS_Base NodeFrame = _pGraphicScript.m_NodeList[I + 1];
                                    KeyBase_Frame KeyFrame  = (KeyBase_Frame)p_Display[I + 1];
                                    NodeGS_Frame _NodeFrame=(NodeGS_Frame)NodeFrame;                                  

                                    // Only the next slot's node offset changes, and it is taken
                                    // from the sprite's starting X.
                                    KeyFrame.m_XOffSetNode = _pSprite.m_xStart;
                                 }
                                break;

                            case (int)GS_EVENT_ID.UPDATE_PLAYER_FRAME_FORCE:

                                if (p_Display[I + 1] != null)
                                {
                                    // Forced on every step to the frame that EVENT_GetFramePlayer
                                    // reports, which is 1 when no matching sprite exists.
                                    p_Display[I+1].m_KeyFrame.m_Frame = EVENT_GetFramePlayer();
                                }

                                break;

                            case (int)GS_EVENT_ID.UPDATE_FRAME:

                                //All we doing here is switching the sprites frame as per the gs script
                                if ((p_Display[I + 1] != null) && (_pSprite != null))
                                {
                                     // Keeps the next slot's live frame equal to the sprite's
                                     // current frame on every step. A frame key for slot I + 1
                                     // later in the same step can still overwrite it.
                                     p_Display[I + 1].m_KeyFrame.m_Frame = _pSprite.m_nFrame;
                                }
                               break;

                        }
                     
                        //******************************************


                       if (Event.m_Start == m_CurrentFrame)
                        {
                            switch (Event.m_command)
                            {
                                case (int)GS_EVENT_ID.ADD_NEW_ALIEN:
                                    Event_AddNewAlien(Event, _pSprite);
                                    _pSprite.m_ReceivedMessages = 0;                                  
                                    break;
                                case (int)GS_EVENT_ID.PLAY_GS_ANIM:
                                  
                                    // Switches the animation to script m_data and rebuilds
                                    // p_Display from it. The return is needed because
                                    // _pGraphicScript still points at the old script while
                                    // p_Display now holds the new slots, and going on would pair
                                    // them wrongly. The new script starts at frame 0 on the next
                                    // call, since ReSetGScript zeroed m_CurrentFrame and the
                                    // increment is skipped.
                                    AnimData.m_AnimId=Event.m_data;
                                    ReSetGScript(Event.m_data);
                                    return; //Get the hell out of here...

                                case (int)GS_EVENT_ID.SEND_MESSAGE_IMEDIATE:
                                    // The message commands pass m_data on. The line variants add 1
                                    // to 4 as the second argument, matching the P suffix.
                                    _pSprite.SendMessageNow(Event.m_data);
                                    break;

                                case (int)GS_EVENT_ID.SEND_NEW_LINE_MESSAGE_P1:
                                    _pSprite.SendMessageOnLine(Event.m_data, 1);
                                    break;
                                case (int)GS_EVENT_ID.SEND_NEW_LINE_MESSAGE_P2:
                                    _pSprite.SendMessageOnLine(Event.m_data, 2);
                                    break;
                                case (int)GS_EVENT_ID.SEND_NEW_LINE_MESSAGE_P3:
                                    _pSprite.SendMessageOnLine(Event.m_data, 3);
                                    break;
                                case (int)GS_EVENT_ID.SEND_NEW_LINE_MESSAGE_P4:
                                    _pSprite.SendMessageOnLine(Event.m_data, 4);
                                    break;                                

                                case (int)GS_EVENT_ID.UPDATE_PLAYER_MODE:
                                    // Applies m_data as a mode to every valid sprite item whose
                                    // m_BaseType is 1.
                                    EVENT_SetPlayerMode(Event.m_data);                                    
                                    break;


                                case (int)GS_EVENT_ID.MOVE_PLAYER_TO_LINK:
                                    // m_data is the slot in this sprite's m_Links that is used to
                                    // find the trigger.
                                    EVENT_SetPlayerPosAtLinkID(_pSprite, Event.m_data);
                                    break;


                                case (int)GS_EVENT_ID.CHECK_INPUT_MESSAGE:                                    

                                     if (_pSprite != null)                                    
                                     { 
                                       // Holds the script on this frame until the sprite's
                                       // received count equals m_data. The count is zeroed whether
                                       // the check passes or fails. For example, with m_data 2 and
                                       // a count of 1, the count becomes 0 and the step ends; a
                                       // later call that finds 2 zeroes it and carries on.
                                       if (_pSprite.m_ReceivedMessages != Event.m_data)
                                       {                                           
                                           _pSprite.m_ReceivedMessages = 0;
                                           return; //Get the hell out of here, but dont reset current frame
                                       }
                                       _pSprite.m_ReceivedMessages = 0;
                                     }
                                     break;

                                case (int)GS_EVENT_ID.END_GRPAPIC_SCRIPT_LOOP:  
                                       // Returns before the increment, so each call lands on this
                                       // frame again and the script stays parked here. Slots after
                                       // this event are no longer updated.
                                       return; // Stop, no more anims...


                                case (int)GS_EVENT_ID.END_KILL_GRPAPIC_SCRIPT:  
                                       if (_pSprite != null)
                                        {
                                           // The slots get NodeExit and the sprite's 2D animation
                                           // id is set to 0. With a null sprite the command is
                                           // skipped and the step goes on.
                                           ExitScript();
                                           _pSprite.m_Anims.m_AnimId = 0;
                                           return; // Stop kill, no more anims...
                                        }
                                       break;

                                case (int)GS_EVENT_ID.UPDATE_FRAME:
                                    if ((p_Display[I + 1] != null) && (_pSprite != null))
                                    {
                                        // Writes into the script's stored key for the next node at
                                        // this frame, not into the live slot. Slot I + 1 is
                                        // processed after this one, so its keyframe copy later in
                                        // this same step moves the value into the live slot.
                                        // Nothing is written if the next node has no key at this
                                        // frame.
                                        NodeGS_Frame _NextFrame = (NodeGS_Frame)_pGraphicScript.m_NodeList[I + 1];
                                        KeyBase _NextKey = null;

                                        if (_NextFrame.m_KeyBase.TryGetValue(m_CurrentFrame, out _NextKey) && _NextKey.m_KeyFrame != null)
                                        {
                                            _NextKey.m_KeyFrame.m_Frame = _pSprite.m_nFrame;
                                        }
                                    }
                                    break;

                                case (int)GS_EVENT_ID.UPDATE_FRAME_ROTATION:
                                    if ((p_Display[I + 1] != null) && (_pSprite != null))
                                    {
                                        // Same as UPDATE_FRAME, and also writes the sprite's
                                        // rotation into the stored rotation key when the key has
                                        // one.
                                        NodeGS_Frame _NextFrame = (NodeGS_Frame)_pGraphicScript.m_NodeList[I + 1];
                                        KeyBase _NextKey = null;

                                        if (_NextFrame.m_KeyBase.TryGetValue(m_CurrentFrame, out _NextKey))
                                        {
                                            if (_NextKey.m_KeyFrame != null)
                                            {
                                                _NextKey.m_KeyFrame.m_Frame = _pSprite.m_nFrame;
                                            }
                                            if (_NextKey.m_KeyRotation != null)
                                            {
                                                _NextKey.m_KeyRotation.m_Angle = _pSprite.m_Rotation;
                                            }
                                        }
                                    }
                                    break;

                                case (int)GS_EVENT_ID.GOTO_EVENT_FRAME: 
                                        // The later slots of this step already use the new frame,
                                        // and the increment at the end still runs. For example, an
                                        // event at frame 30 with m_data 10 makes the rest of this
                                        // step read frame 10 keys, and the next call runs frame
                                        // 11.
                                        m_CurrentFrame = Event.m_data; //we reset the current fame
                                        break;


                                case (int)GS_EVENT_ID.GOTO_EVENT_FRAME_IF_NOT_MESSAGES: 
                                        // Jumps only while the sprite's m_Message is 0. A null
                                        // sprite or a non-zero count lets the script run on.
                                        if (_pSprite != null)
                                        {
                                            if (_pSprite.m_Message == 0)
                                            {
                                                m_CurrentFrame = Event.m_data; //we reset the current fame
                                            }
                                        }
                                    break;                                

                                case (int)GS_EVENT_ID.START_XY_FRAME: 
                                            // Moves the sprite back to its stored start position.
                                            _pSprite.SetX(_pSprite.m_xStart);
                                            _pSprite.SetY(_pSprite.m_yStart);
                                    break;

                                case (int)GS_EVENT_ID.ADD_MESSAGES: 
                                            // Sets both counts to m_data, so a later
                                            // CHECK_INPUT_MESSAGE with the same value passes if
                                            // nothing changes the received count in between.
                                            _pSprite.m_Message = Event.m_data;
                                            _pSprite.m_ReceivedMessages = Event.m_data;
                                    break;

                                case (int)GS_EVENT_ID.ADD_STATE:
                                            // m_data is a bit mask: ADD_STATE sets its bits and
                                            // REMOVE_STATE clears them. For example, a state of 5
                                            // with mask 4 gives 1 after REMOVE_STATE, and 5 again
                                            // after ADD_STATE.
                                            _pSprite.m_State |= Event.m_data;
                                    break;

                                case (int)GS_EVENT_ID.REMOVE_STATE: 
                                            _pSprite.m_State  &= ~Event.m_data;
                                    break;

                                case (int)GS_EVENT_ID.CHECK_MESSAGES: 
                                       if (_pSprite != null)
                                        {                                          
                                         // Waits while m_Message is below m_data. Unlike the other
                                         // checks, it leaves the counts untouched.
                                         if(_pSprite.m_Message<Event.m_data)
                                        {
                                            return; //Get the hell out of here, but dont reset current frame
                                        }
                                    }
                                    break;

                                
                                case (int)GS_EVENT_ID.CLOSE_COLLISION_LOOP:
                                         if (_pSprite != null)
                                        {                                          
                                            // Clears the hit flag, so a later CHECK_BULLET_HIT
                                            // needs a fresh hit.
                                            _pSprite.m_bHitByPlayer = false;                                        
                                        }
                                    break;
                                    
                                case (int)GS_EVENT_ID.CHECK_BULLET_HIT:
                                     if (_pSprite != null)
                                        {
                                       
                                         // Holds the script until the hit flag is set, zeroing the
                                         // received count while it waits. A pass clears the flag
                                         // again, so each pass through this frame uses up one hit.
                                         if(_pSprite.m_bHitByPlayer==false)
                                        {
                                            _pSprite.m_ReceivedMessages = 0;   
                                            return; //Get the hell out of here, but dont reset current frame
                                        }

                                        _pSprite.m_bHitByPlayer = false;

                                    }
                                    break;

                                case (int)GS_EVENT_ID.CHECK_BULLET_HIT_NOT_IF_ON:
                                    // The reverse test: a set hit flag holds the script for one
                                    // step while clearing the flag and the received count. The
                                    // next call passes unless another hit arrives.
                                    if ((_pSprite != null)&&(_pSprite.m_bHitByPlayer==true ))
                                    {
                                        _pSprite.m_bHitByPlayer = false;
                                        _pSprite.m_ReceivedMessages = 0;
                                        return; //Get the hell out of here, but dont reset current frame
                                    }
                                    break;
                            }
                        }
                    }

                    //Anim keys etc
                          p_Display[I].m_KeyPosition.m_X += p_Display[I].m_KeyPosition.m_xTrans;
                          // Together with the X step above, every live slot, sound and event slots
                          // included, moves by its per-step deltas before any keyframe copy. For
                          // example, m_X 100 with m_xTrans 2 reads 102 after one step and 104
                          // after the next. Each slot's position, rotation, scale and alpha key
                          // objects must therefore exist.
                          p_Display[I].m_KeyPosition.m_Y += p_Display[I].m_KeyPosition.m_yTrans;

                          p_Display[I].m_KeyRotation.m_Angle += p_Display[I].m_KeyRotation.m_AngleTrans;

                          p_Display[I].m_KeyScale.m_ScaleX += p_Display[I].m_KeyScale.m_ScaleXTrans;
                          p_Display[I].m_KeyScale.m_ScaleY += p_Display[I].m_KeyScale.m_ScaleYTrans;

                          p_Display[I].m_KeyAlpha.m_Alpha += p_Display[I].m_KeyAlpha.m_AlphaTrans;

                      //Check for text nodes!
                      if (_NodeBase.m_NodeType == NodeGS_Base.NODETYPE.TEXT)
                      {
                          NodeGS_Text _NodeText = (NodeGS_Text)_NodeBase;
                          KeyBase _KeyBase =null;

                          // Text slots change only on steps that have a key stored for exactly
                          // this frame; between keys they keep drifting by their deltas.
                          if( _NodeText.m_KeyBase.TryGetValue(m_CurrentFrame,out _KeyBase))
                          {

                              p_Display[I].m_Type = NodeGS_Base.NODETYPE.TEXT;
                              // The node's text is copied on each key, so a text change in the
                              // script shows at the next key.
                              p_Display[I].m_Text = _NodeText.m_sDisplayText;
                              
                              //Map Keys
                              if (_KeyBase.m_KeyPosition != null)
                              {
                                  // The deltas are copied along with the values, so motion after a
                                  // key continues from the key's position at the key's rate.
                                  p_Display[I].m_KeyPosition.m_X = _KeyBase.m_KeyPosition.m_X;
                                  p_Display[I].m_KeyPosition.m_Y = _KeyBase.m_KeyPosition.m_Y;
                                  p_Display[I].m_KeyPosition.m_xTrans = _KeyBase.m_KeyPosition.m_xTrans;
                                  p_Display[I].m_KeyPosition.m_yTrans = _KeyBase.m_KeyPosition.m_yTrans;
                              }
                              if (_KeyBase.m_KeyRotation != null)
                              {
                                  p_Display[I].m_KeyRotation.m_Angle = _KeyBase.m_KeyRotation.m_Angle;
                                  p_Display[I].m_KeyRotation.m_AngleTrans = _KeyBase.m_KeyRotation.m_AngleTrans;
                              }
                              if (_KeyBase.m_KeyScale != null)
                              {
                                  p_Display[I].m_KeyScale.m_ScaleX = _KeyBase.m_KeyScale.m_ScaleX;
                                  p_Display[I].m_KeyScale.m_ScaleY = _KeyBase.m_KeyScale.m_ScaleY;
                                  p_Display[I].m_KeyScale.m_ScaleXTrans = _KeyBase.m_KeyScale.m_ScaleXTrans;
                                  p_Display[I].m_KeyScale.m_ScaleYTrans = _KeyBase.m_KeyScale.m_ScaleYTrans;
                              }
                              if (_KeyBase.m_KeyAlpha != null)
                              {
                                  p_Display[I].m_KeyAlpha.m_Alpha = _KeyBase.m_KeyAlpha.m_Alpha;
                                  p_Display[I].m_KeyAlpha.m_AlphaTrans = _KeyBase.m_KeyAlpha.m_AlphaTrans;
                              }
                              
                          }
                      }


                      //Check for frames

                      if (_NodeBase.m_NodeType==NodeGS_Base.NODETYPE.FRAME || _NodeBase.m_NodeType == NodeGS_Base.NODETYPE.PARTICLE  || _NodeBase.m_NodeType == NodeGS_Base.NODETYPE.MAP || _NodeBase.m_NodeType == NodeGS_Base.NODETYPE.ANIMATION)
                      {
                          // All four of these node types are read as NodeGS_Frame, so their script
                          // nodes must be of that class.
                          NodeGS_Frame _NodeFrame=(NodeGS_Frame)_NodeBase;

                          p_Display[I].m_Type = _NodeBase.m_NodeType;

                          // Before the start frame the slot is hidden, on the start frame it is
                          // shown, and after that its shown flag is left as it is. For example,
                          // with a start of 5, steps 0 to 4 hide it and step 5 shows it.
                          if (m_CurrentFrame <=_NodeFrame.m_Start)
                          {
                              p_Display[I].m_bDisplay = false;

                              if (m_CurrentFrame == _NodeFrame.m_Start)
                                  p_Display[I].m_bDisplay = true;
                          }


                           // Past start plus length, the frame becomes -1 on every step, and
                           // CanWeMoveTo and GetGraphicsScriptSize skip such slots. For example,
                           // start 5 with length 10 sets -1 from frame 16 on. A frame key at this
                           // frame, copied below, still wins.
                           if ((m_CurrentFrame > _NodeFrame.m_Start + _NodeFrame.m_Length))
                              p_Display[I].m_KeyFrame.m_Frame = -1;

                          // Detection is refreshed every step from the node, so CanWeMoveTo and
                          // GetGraphicsScriptSize follow the script.
                          p_Display[I].m_bDetec = _NodeFrame.m_bDetec;

                          KeyBase _KeyBase;
                          // Keys are matched by exact frame number. Every part present in the key
                          // replaces the live value, and absent parts leave the stepped value
                          // alone.
                          if (_NodeFrame.m_KeyBase.TryGetValue(m_CurrentFrame, out _KeyBase))
                          {
                              //Frame Keys
                              if (_KeyBase.m_KeyFrame != null)
                              {
                                  p_Display[I].m_KeyFrame.m_Frame = _KeyBase.m_KeyFrame.m_Frame;
                              }
                              if (_KeyBase.m_KeyPosition != null)
                              {
                                  p_Display[I].m_KeyPosition.m_X = _KeyBase.m_KeyPosition.m_X;
                                  p_Display[I].m_KeyPosition.m_Y = _KeyBase.m_KeyPosition.m_Y;
                                  p_Display[I].m_KeyPosition.m_xTrans = _KeyBase.m_KeyPosition.m_xTrans;
                                  p_Display[I].m_KeyPosition.m_yTrans = _KeyBase.m_KeyPosition.m_yTrans;
                              }
                              if (_KeyBase.m_KeyRotation != null)
                              {
                                  p_Display[I].m_KeyRotation.m_Angle = _KeyBase.m_KeyRotation.m_Angle;
                                  p_Display[I].m_KeyRotation.m_AngleTrans = _KeyBase.m_KeyRotation.m_AngleTrans;
                              }
                              if (_KeyBase.m_KeyScale != null)
                              {
                                  p_Display[I].m_KeyScale.m_ScaleX = _KeyBase.m_KeyScale.m_ScaleX;
                                  p_Display[I].m_KeyScale.m_ScaleY = _KeyBase.m_KeyScale.m_ScaleY;                                 
                                  p_Display[I].m_KeyScale.m_ScaleXTrans = _KeyBase.m_KeyScale.m_ScaleXTrans;
                                  p_Display[I].m_KeyScale.m_ScaleYTrans = _KeyBase.m_KeyScale.m_ScaleYTrans;
                              }
                              if (_KeyBase.m_KeyAlpha != null)
                              {
                                  p_Display[I].m_KeyAlpha.m_Alpha = _KeyBase.m_KeyAlpha.m_Alpha;
                                  p_Display[I].m_KeyAlpha.m_AlphaTrans = _KeyBase.m_KeyAlpha.m_AlphaTrans;
                              }
                          }
                      }                     
                }
            }

            // Every early return in the event switch skips this, which is what holds the script on
            // a frame.
            m_CurrentFrame++;


            //3. Reset to first frame if 
            if (_pGraphicScript != null)
            {
                // The comparison is greater-than, so frame m_nScript_Length itself is still
                // played. A length of 20 runs frames 0 to 20, and the step after frame 20 starts
                // again at 0.
                if (m_CurrentFrame > _pGraphicScript.m_nScript_Length)
                {
                    //Reset it back to be the first frame again !!!
                    m_CurrentFrame = 0;   
                }
            }
        }

       

        /// <summary>
        /// Moves every valid sprite item with m_BaseType 1 to the trigger linked from _pSprite's
        /// link slot _nLinkID. The link is read from the calling sprite, not from the moved one. A
        /// trigger id of 0 or less, or a missing trigger, leaves the items where they are.
        /// </summary>
        public void EVENT_SetPlayerPosAtLinkID(SpriteData _pSprite, int _nLinkID)
        {
             //Search all of there sprites!!!!!!!!!!!!
             for(int I=0;I<(int)ENGINE.CONST.MAX_ITEMS;I++)
             {                                                   
                 Base_Items _BaseItem2=GetItem(I);

                  if((_BaseItem2 != null) && (_BaseItem2.IsItemValidSprite()==true))
                  {
                      SpriteData pChild = (SpriteData)_BaseItem2;

                      if(pChild.m_BaseType==1)
                      {
                          // _nLinkID must be a valid index into m_Links.
                          int nTriggerID = _pSprite.m_Links[_nLinkID];

                          if(nTriggerID>0)
                          {
                            TriggerData_Base _pTirgger = _pSprite.GetTrigger(nTriggerID);

                            if (_pTirgger != null)
                            {
                                pChild.SetX(_pTirgger.GetX());
                                pChild.SetY(_pTirgger.GetY());
                            }
                          }
                       }
                                                                  
                    }
                }
             }

        /// <summary>
        /// Returns the first STAND_IDLE_1 frame of the first valid sprite item with m_BaseType 1,
        /// using that item's character set. If no such item is found, the result is 1.
        /// </summary>
        public int EVENT_GetFramePlayer()
        {
            for (int I = 0; I < (int)ENGINE.CONST.MAX_ITEMS; I++)
            {
                Base_Items _BaseItem2 = GetItem(I);

                if ((_BaseItem2 != null) && (_BaseItem2.IsItemValidSprite() == true))
                {
                    SpriteData pChild = (SpriteData)_BaseItem2;

                    if (pChild.m_BaseType == 1)
                    {
                        return pChild.m_Anims.GetFristFrameDatFromCSet(FrameTypes.STAND_IDLE_1, pChild.m_CharacterSet, 0);
                    }
                }
            }

            //Send back the default !!!

            return 1;
                    
        }
          

        /// <summary>
        /// Sets the mode on every valid sprite item with m_BaseType 1, not just the first one. The
        /// int from the event is cast directly to ALIEN_MODE.
        /// </summary>
        public void EVENT_SetPlayerMode(int _NewPlayerMode)
        {
            //Search all of there sprites!!!!!!!!!!!!
            for (int I = 0; I < (int)ENGINE.CONST.MAX_ITEMS; I++)
            {
                Base_Items _BaseItem2 = GetItem(I);

                if ((_BaseItem2 != null) && (_BaseItem2.IsItemValidSprite() == true))
                {
                    SpriteData pChild = (SpriteData)_BaseItem2;

                    if (pChild.m_BaseType == 1)
                    {                        
                        pChild.SetMode((ALIEN_MODE)_NewPlayerMode);
                    }
                }
            }
        }

        public void Event_AddNewAlien(NodeGS_Event _NodeEvent,SpriteData _pSprite)
        {
        }

        /// <summary>
        /// Builds the rectangle around the slots that use draw id 0, are flagged for detection and
        /// show a frame above 1. When any slot qualifies, the first one seeds both the minimum and
        /// the maximum with its key position, so the result contains that point. Each qualifying
        /// slot then adds its frame's offset and size, scaled by the slot's scale.
        /// </summary>
        public Rectangle GetGraphicsScriptSize()
        {
            //Get the size of the display
            float Xpos = 0;
            float Ypos = 0;
            float XSize = 0;
            float YSize = 0;
            bool bFirstTime=false;
            float f_minWidth=0;
            float f_minHeight=0;
            float f_MaxWidth=0;
            float f_MaxHeight=0;
            float ScaleX = 1.0f;
            float ScaleY = 1.0f;
            for (int I = 0; I < m_Total; I++)
            {           
                if(p_Display[I]!=null)
                {

                if (p_Display[I].m_KeyFrame.m_Frame>1)
                {

               FrameData _pFrameData=SpriteData.GetFrameData(p_Display[I].m_KeyFrame.m_Frame);

                   if((p_Display[I].m_DrawId==0 && p_Display[I].m_bDetec==true))
                   {
                         Xpos =p_Display[I].m_KeyPosition.m_X;
                         Ypos =p_Display[I].m_KeyPosition.m_Y;

                         if(bFirstTime==false)
                         {
                             bFirstTime=true;
                             f_minWidth=f_MaxWidth=Xpos;
                             f_minHeight =f_MaxHeight=Ypos;
                         }

                         ScaleX = p_Display[I].m_KeyScale.m_ScaleX;
                         ScaleY = p_Display[I].m_KeyScale.m_ScaleY;

                         // Example: key (100, 50), frame offset (-8, -16), size 16 by 32 and scale
                         // 1 give a box from (92, 34) to (108, 66). With the seed at (100, 50),
                         // the rectangle becomes (92, 34, 16, 32).
                         Xpos +=_pFrameData.m_XOffSet*ScaleX;
                         Ypos +=_pFrameData.m_YOffSet*ScaleY;

                         XSize =_pFrameData.m_Width*ScaleX;
                         YSize =_pFrameData.m_Height*ScaleY;
                   }
                   else
                       continue;
                }
              
               
                if(Xpos<f_minWidth)
                    f_minWidth=Xpos;
                if(Ypos<f_minHeight)
                    f_minHeight=Ypos;

                if(Xpos+XSize>f_MaxWidth)
                    f_MaxWidth=Xpos+XSize;
                if(Ypos+YSize>f_MaxHeight)
                   f_MaxHeight=Ypos+YSize;
                         
                                   
                    
                }
            }

            // The float bounds are cast to int, which drops fractions toward zero. With no live
            // slots every bound stays 0, and the result is an empty rectangle at the origin.
            Rectangle _R1=new Rectangle((int)f_minWidth,(int)f_minHeight,(int)(f_MaxWidth-f_minWidth),(int)(f_MaxHeight-f_minHeight));
            //Send back the rect of the total size
            return (_R1);
        }

        //Camera Version
        public void NextFrame(Animation_3D AnimData, SpriteData3D _pSprite, bool _bCheckCollision)
        {
            // The 3D step follows the 2D one with fewer commands. There is no every-step event
            // switch, sound playback has no try, positions and scales add a Z part, and only
            // MODEL_3D and CAMERA_3D slots take frame keys. The same early-return rule holds the
            // script on a frame. As in 2D, AnimData.m_AnimId must name the script p_Display was
            // built from.
            GScriptData_3D _pGraphicScript = Animation_3D.GetGraphicScriptData(AnimData.m_AnimId);

            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    NodeGS_Base _NodeBase = _pGraphicScript.m_NodeList[I];

                    p_Display[I].m_DrawId = _NodeBase.m_DrawId;

                    //******************************************
                    if (_NodeBase.m_NodeType == NodeGS_Base.NODETYPE.SOUND)
                    {

                        if (_NodeBase.m_Start == m_CurrentFrame)
                        {
                            NodeGS_Sound _NodeSound = (NodeGS_Sound)_NodeBase;
                            // Plays once per pass through the node's start frame. An exception
                            // from playback leaves this method and ends the step.
                            GetSound().PlaySoundEffect(_NodeSound.m_SoundID);
                        }
                    }

                    //******************************************


                    //Check if there is any event triggers happening!!!
                    if (_NodeBase.m_NodeType == NodeGS_Base.NODETYPE.EVENT)
                    {
                        NodeGS_Event Event = (NodeGS_Event)_NodeBase;

                        if (Event.m_Start == m_CurrentFrame)
                        {
                            switch (Event.m_command)
                            {
                                case (int)GS_EVENT_ID.CHECK_INPUT_MESSAGE:                                                                                                 

                                    if(_pSprite!=null)
                                    { 
                                       if (_pSprite.m_ReceivedMessages != Event.m_data)
                                       {
                                           _pSprite.m_ReceivedMessages = 0;
                                           return; //Get the hell out of here, but dont reset current frame
                                       }
                                       _pSprite.m_ReceivedMessages = 0;
                                    }
                                     break;

                                case (int)GS_EVENT_ID.PLAY_GS_ANIM:

                                    AnimData.m_AnimId = Event.m_data;
                                    // Rebuilds with the 3D builder and returns at once, for the
                                    // same reason as in the 2D step: the old script and the new
                                    // slots must not be paired.
                                    ReSetGScript_3D(Event.m_data);
                                    return; //Get the hell out of here...

                                case (int)GS_EVENT_ID.CHECK_PLAYER_STOODON_HIS_TRIGGER:


                                    // The stood-on flag is read from AnimData.m_pGraphicScript
                                    // rather than from this object's own field. A false flag holds
                                    // the script on this frame and zeroes the received count.
                                    if ((_pSprite != null) && (AnimData.m_pGraphicScript.m_bPlayerStoodOn == false))
                                    {                                        
                                        _pSprite.m_ReceivedMessages = 0;
                                        return; //Get the hell out of here, but dont reset current frame
                                    }
                                    break;

                                case (int)GS_EVENT_ID.CHECK_PLAYER_DID_NOT_STOOD_HIS_TRIGGER:
                                    // The reverse test: a true flag holds the script and zeroes
                                    // the received count.
                                    if ((_pSprite != null) && (AnimData.m_pGraphicScript.m_bPlayerStoodOn == true))
                                    {                                        
                                        _pSprite.m_ReceivedMessages = 0;
                                        return; //Get the hell out of here, but dont reset current frame
                                    }
                                    break;

                               

                                case (int)GS_EVENT_ID.SEND_MESSAGE_IMEDIATE:
                                    _pSprite.SendMessageNow(Event.m_data);
                                    break;

                                case (int)GS_EVENT_ID.END_GRPAPIC_SCRIPT_LOOP:
                                    return; // Stop, no more anims...


                                case (int)GS_EVENT_ID.END_KILL_GRPAPIC_SCRIPT:
                                    if (_pSprite != null)
                                    {
                                        ExitScript();
                                        // Clears the 3D animation id, the counterpart of the
                                        // m_Anims reset in the 2D step.
                                        _pSprite.m_pAnim3D.m_AnimId = 0;
                                        return; // Stop kill, no more anims...
                                    }
                                    break;

                                case (int)GS_EVENT_ID.GOTO_EVENT_FRAME:
                                    m_CurrentFrame = Event.m_data; //we reset the current fame
                                    break;


                                case (int)GS_EVENT_ID.GOTO_EVENT_FRAME_IF_NOT_MESSAGES:
                                    if (_pSprite != null)
                                    {
                                        if (_pSprite.m_Message == 0)
                                        {
                                            m_CurrentFrame = Event.m_data; //we reset the current fame
                                        }
                                    }
                                    break;

                             
                                case (int)GS_EVENT_ID.ADD_MESSAGES:
                                        // Unlike the 2D command, only m_Message is set; the
                                        // received count is left alone.
                                        _pSprite.m_Message = Event.m_data;
                                    break;

                                case (int)GS_EVENT_ID.ADD_STATE:
                                        _pSprite.m_State |= Event.m_data;
                                    break;

                                case (int)GS_EVENT_ID.REMOVE_STATE:
                                        _pSprite.m_State &= ~Event.m_data;
                                    break;

                                case (int)GS_EVENT_ID.CHECK_MESSAGES:
                                    if (_pSprite != null)
                                    {
                                        if (_pSprite.m_Message < Event.m_data)
                                        {
                                            return; //Get the hell out of here, but dont reset current frame
                                        }
                                    }
                                    break;

                            }
                        }
                    }

                    //Anim keys etc
                    p_Display[I].m_KeyPosition.m_X += p_Display[I].m_KeyPosition.m_xTrans;
                    p_Display[I].m_KeyPosition.m_Y += p_Display[I].m_KeyPosition.m_yTrans;
                    // Z moves by its delta as well, so 3D keys need m_zTrans set for steady motion
                    // along Z.
                    p_Display[I].m_KeyPosition.m_Z += p_Display[I].m_KeyPosition.m_zTrans;

                    if (_bCheckCollision == true)
                    {
                        p_Display[I].m_KeyPosition.GetVector3();
                        p_Display[I].m_KeyPosition.GetVectorTrans3();
                        
                    }


                    p_Display[I].m_KeyRotation.m_Angle += p_Display[I].m_KeyRotation.m_AngleTrans;

                    p_Display[I].m_KeyScale.m_ScaleX += p_Display[I].m_KeyScale.m_ScaleXTrans;
                    p_Display[I].m_KeyScale.m_ScaleY += p_Display[I].m_KeyScale.m_ScaleYTrans;
                    p_Display[I].m_KeyScale.m_ScaleZ += p_Display[I].m_KeyScale.m_ScaleZTrans;

                    p_Display[I].m_KeyAlpha.m_Alpha += p_Display[I].m_KeyAlpha.m_AlphaTrans;

                    //Check for text nodes!
                    if (_NodeBase.m_NodeType == NodeGS_Base.NODETYPE.TEXT)
                    {
                        NodeGS_Text _NodeText = (NodeGS_Text)_NodeBase;
                        KeyBase _KeyBase = null;

                        if (_NodeText.m_KeyBase.TryGetValue(m_CurrentFrame, out _KeyBase))
                        {

                            p_Display[I].m_Type = NodeGS_Base.NODETYPE.TEXT;
                            p_Display[I].m_Text = _NodeText.m_sDisplayText;

                            //Map Keys
                            if (_KeyBase.m_KeyPosition != null)
                            {
                                p_Display[I].m_KeyPosition.m_X = _KeyBase.m_KeyPosition.m_X;
                                p_Display[I].m_KeyPosition.m_Y = _KeyBase.m_KeyPosition.m_Y;
                                p_Display[I].m_KeyPosition.m_Z = _KeyBase.m_KeyPosition.m_Z;
                                

                                p_Display[I].m_KeyPosition.m_xTrans = _KeyBase.m_KeyPosition.m_xTrans;
                                p_Display[I].m_KeyPosition.m_yTrans = _KeyBase.m_KeyPosition.m_yTrans;
                                p_Display[I].m_KeyPosition.m_zTrans = _KeyBase.m_KeyPosition.m_zTrans;
                            }
                            if (_KeyBase.m_KeyRotation != null)
                            {
                                p_Display[I].m_KeyRotation.m_Angle = _KeyBase.m_KeyRotation.m_Angle;
                                p_Display[I].m_KeyRotation.m_AngleTrans = _KeyBase.m_KeyRotation.m_AngleTrans;
                            }
                            if (_KeyBase.m_KeyScale != null)
                            {
                                p_Display[I].m_KeyScale.m_ScaleX = _KeyBase.m_KeyScale.m_ScaleX;
                                p_Display[I].m_KeyScale.m_ScaleY = _KeyBase.m_KeyScale.m_ScaleY;
                                p_Display[I].m_KeyScale.m_ScaleZ = _KeyBase.m_KeyScale.m_ScaleZ;
                                p_Display[I].m_KeyScale.m_ScaleXTrans = _KeyBase.m_KeyScale.m_ScaleXTrans;
                                p_Display[I].m_KeyScale.m_ScaleYTrans = _KeyBase.m_KeyScale.m_ScaleYTrans;
                                p_Display[I].m_KeyScale.m_ScaleZTrans = _KeyBase.m_KeyScale.m_ScaleZTrans;
                            }
                            if (_KeyBase.m_KeyAlpha != null)
                            {
                                p_Display[I].m_KeyAlpha.m_Alpha = _KeyBase.m_KeyAlpha.m_Alpha;
                                p_Display[I].m_KeyAlpha.m_AlphaTrans = _KeyBase.m_KeyAlpha.m_AlphaTrans;
                            }
                        }
                    }


                    //Check for frames

                    if (_NodeBase.m_NodeType == NodeGS_Base.NODETYPE.MODEL_3D || _NodeBase.m_NodeType==NodeGS_Base.NODETYPE.CAMERA_3D)
                    {
                        NodeGS_Frame _NodeFrame = (NodeGS_Frame)_NodeBase;

                        p_Display[I].m_Type = _NodeBase.m_NodeType;

                        // Same show rule as in 2D: hidden before the start frame, shown on it,
                        // left alone afterwards.
                        if (m_CurrentFrame <= _NodeFrame.m_Start)
                        {
                            p_Display[I].m_bDisplay = false;

                            if (m_CurrentFrame == _NodeFrame.m_Start)
                                p_Display[I].m_bDisplay = true;
                        }

                       
                        // The frame of -1 after the node's run is what makes CanWeMoveTo skip the
                        // model.
                        if ((m_CurrentFrame > _NodeFrame.m_Start + _NodeFrame.m_Length))
                            p_Display[I].m_KeyFrame.m_Frame = -1;

                        p_Display[I].m_bDetec = _NodeFrame.m_bDetec;

                        KeyBase _KeyBase;
                        // Frame keys on model nodes choose the model index that CanWeMoveTo tests.
                        if (_NodeFrame.m_KeyBase.TryGetValue(m_CurrentFrame, out _KeyBase))
                        {
                            //Frame Keys
                            if (_KeyBase.m_KeyFrame!= null)
                            {
                                p_Display[I].m_KeyFrame.m_Frame = _KeyBase.m_KeyFrame.m_Frame;
                            }
                            if (_KeyBase.m_KeyPosition != null)
                            {
                                p_Display[I].m_KeyPosition.m_X = _KeyBase.m_KeyPosition.m_X;
                                p_Display[I].m_KeyPosition.m_Y = _KeyBase.m_KeyPosition.m_Y;
                                p_Display[I].m_KeyPosition.m_Z = _KeyBase.m_KeyPosition.m_Z;

                                p_Display[I].m_KeyPosition.m_xTrans = _KeyBase.m_KeyPosition.m_xTrans;
                                p_Display[I].m_KeyPosition.m_yTrans = _KeyBase.m_KeyPosition.m_yTrans;
                                p_Display[I].m_KeyPosition.m_zTrans = _KeyBase.m_KeyPosition.m_zTrans;
                            }
                            if (_KeyBase.m_KeyRotation != null)
                            {
                                p_Display[I].m_KeyRotation.m_Angle = _KeyBase.m_KeyRotation.m_Angle;
                                p_Display[I].m_KeyRotation.m_AngleTrans = _KeyBase.m_KeyRotation.m_AngleTrans;
                            }
                            if (_KeyBase.m_KeyScale != null)
                            {
                                p_Display[I].m_KeyScale.m_ScaleX = _KeyBase.m_KeyScale.m_ScaleX;
                                p_Display[I].m_KeyScale.m_ScaleY = _KeyBase.m_KeyScale.m_ScaleY;
                                p_Display[I].m_KeyScale.m_ScaleZ = _KeyBase.m_KeyScale.m_ScaleZ;
                                p_Display[I].m_KeyScale.m_ScaleXTrans = _KeyBase.m_KeyScale.m_ScaleXTrans;
                                p_Display[I].m_KeyScale.m_ScaleYTrans = _KeyBase.m_KeyScale.m_ScaleYTrans;
                                p_Display[I].m_KeyScale.m_ScaleZTrans = _KeyBase.m_KeyScale.m_ScaleZTrans;
                            }
                            if (_KeyBase.m_KeyAlpha != null)
                            {
                                p_Display[I].m_KeyAlpha.m_Alpha = _KeyBase.m_KeyAlpha.m_Alpha;
                                p_Display[I].m_KeyAlpha.m_AlphaTrans = _KeyBase.m_KeyAlpha.m_AlphaTrans;
                            }
                        }
                    }
                }
            }

            m_CurrentFrame++;


            //3. Reset to first frame if 
            if (_pGraphicScript != null)
            {
                // Wraps on m_Length, where the 2D step uses m_nScript_Length. A length of 20 still
                // plays frames 0 to 20.
                if (m_CurrentFrame > _pGraphicScript.m_Length)
                {
                    //Reset it back to be the first frame again !!!

                    m_CurrentFrame = 0;
                }
            }
        }

        /// <summary>
        /// Draws every live slot through DrawNode_Flat3D in index order, with no draw-id test.
        /// </summary>
        public void DrawFrame_Flat3D(SpriteData _pSprite)
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                p_Display[I].DrawNode_Flat3D(_pSprite,this);
                }
            }
        }

        public void DrawFrame_Flat3D(SpriteData _pSprite,PAGES nPageID)
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    // The page id is stored on the slot before its draw call.
                    p_Display[I].m_OverLoadedPageId = nPageID;
                    p_Display[I].DrawNode_Flat3D(_pSprite, this);
                }
            }
        }

        /// <summary>
        /// Draws the slots in index order. Meeting a draw-id 1 slot while the sprite's m_Message is
        /// 0 ends the whole call. Slots after it are then not drawn, while the ones before it
        /// already were, so where draw-id 1 slots sit decides how much of the script shows.
        /// </summary>
        public void DrawFrame(SpriteData _pSprite)
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    KeyBase KB = p_Display[I];

                    // The draw id is copied from the node on each NextFrame step.
                    if (KB.m_DrawId == 1)
                    {
                        if (_pSprite.m_Message == 0) //1 is the debug so only draw if player 0 messages
                            return;
                    }

                {
                    p_Display[I].DrawNode(_pSprite, this);
                }
            }
            }
            }

        /// <summary>
        /// Same rule as the plain DrawFrame, passing _Col to each slot's DrawNode.
        /// </summary>
        public void DrawFrame(SpriteData _pSprite, Color _Col)
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    KeyBase KB =p_Display[I];

                    if (KB.m_DrawId == 1)
                    {                      
                        if (_pSprite.m_Message == 0) //1 is the debug so only draw if player 0 messages
                            return;                       
                    }
                    
                    {
                        p_Display[I].DrawNode(_pSprite, this,_Col);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule, and each drawn slot gets _nPageID stored before its DrawNode call.
        /// </summary>
        public void DrawFrame(SpriteData _pSprite,PAGES _nPageID)
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    KeyBase KB = p_Display[I];

                    if (KB.m_DrawId == 1)
                    {
                        if (_pSprite.m_Message == 0) //1 is the debug so only draw if player 0 messages
                            return;
                    }

                    {
                        p_Display[I].m_OverLoadedPageId = _nPageID;
                        p_Display[I].DrawNode(_pSprite, this);
                    }
                }
            }
        }     

        /// <summary>
        /// 3D counterpart: the same draw-id 1 rule is tested against the 3D sprite's m_Message, and
        /// DrawNode3D does the drawing.
        /// </summary>
        public void DrawFrame(SpriteData3D _pSprite3D)
        {
            for (int I = 0; I < m_Total; I++)
            {
                if (p_Display[I] != null)
                {
                    KeyBase KB = p_Display[I];

                    if (KB.m_DrawId == 1)
                    {
                        if (_pSprite3D.m_Message == 0) //1 is the debug so only draw if player 0 messages
                            return;
                    }
                    p_Display[I].DrawNode3D(_pSprite3D, this);
                }
            }
        }
    }
}
