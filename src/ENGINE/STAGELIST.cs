using System;
using System.Collections.Generic;


namespace ENGINE
{
       ////////////////////////////////////////////////////////
    internal enum STAGELIST
    {
        /// <summary>
        /// Each command's number is its position counting from GoSub = 1; inserting or removing a
        /// member shifts every later number and changes what stored scripts mean, so new commands
        /// belong just before MAX.
        /// </summary>
        GoSub = 1,      // 1  
        Return,         // 2
        Pause,          // 3

        SetFrame,       // 4
        SetAnim,        // 5
        SetX,           // 6
        SetY,           // 7
        AddX,           // 8
        AddY,           // 9

        GMenu_SetGamePause,     //Set the Level of the Game in a Pause condition //10
        GMenu_ButtonWait,       //Wait For Button up, then down Pressed //11
        GMenu_PadMessagePassOn, //SRead Or Send Messages //12
        GMenu_StartLevel,       //Restart/Unpause game, with message //13

        GameMenu_Start,         //14
        GameMenu_NextLevel,     //15
        GameMenu_RumblePads,    //16

        /// <summary>
        /// Wait is 17, carrying on from GameMenu_RumblePads at 16; the numbered comments stop here,
        /// so later values must be counted.
        /// </summary>
        Wait,
        Wait_Anim,
        WaitUntilHit,
        WaitUntilHit_Anim,
        WaitUntilRammed,
        WaitUntilRammed_Anim,
        /// <summary>
        /// The four per-player waits are consecutive, so player n (1 to 4) is WaitUntilHit_Player1
        /// + n - 1.
        /// </summary>
        WaitUntilHit_Player1,   //player 1
        WaitUntilHit_Player2,   //player 2
        WaitUntilHit_Player3,   //player 3
        WaitUntilHit_Player4,   //player 4

        DetecOff,               //just hit the detector script part
        DetecOn,                //just hit the detector script part
        SetDetecFromFrame,      //Need to set with frame identity
        /// <summary>
        /// Its comment repeats SetDetecFromFrame's, but it is a separate command with its own
        /// number, 32.
        /// </summary>
        SetDetecZone,          //Need to set with frame identity

        DisplayOn,              //show sprite
        DisplayOff,             //hide sprite

        HarmAliensOn,           //Make it dangerous to other Aliens
        HarmAliensOff,          //Stop it being dangerous to other Aliens
        HarmPlayerOn,           //Make it dangerous to player
        HarmPlayerOff,          //Stop it being dangerous to player

        SetCharSet,             //Set the character set
        SetAlienType,           //Used to Set the Type Of Alien First
        AddAlienStage,          //List containing stages
        AddAlien,               //List containing aliens and there staging points

        Die,                    //Sprite is dead
        Left,                   //Walk Left All the time
        Right,                  //Walk Right All the time
        Loop,                   //Just Loop the Script From Start
        Fly,                    //Start Flyin with  Animation
        Fly_NoAnim,             //Start Flyin with Out Animation
        SetAnimType,
        SetDir,
        SetVX,
        SetVY,
        FLYVXY,
        FlyWarp,

        IfHitLeftJump,
        SetLayerId,
        JumpStage,
        LoopAt,

        FLYVXY_DRAG,
        RotateFrame,

        CreateParticles,
        CreateParticlesXY,
        SetBackGround,

        RotateScreen,
        SetGraphicScript,
        SetDetecFromScript,

        Wait_Fall,
        AddToTrashManPack,
        SetAnimTypeRandomFrame,
        BlockerLeft,
        BlockerRight,
        BlockerLeftRammed,
        BlockerRightRammed,
        BlockerHopLeft,
        BlockerHopRight,

        Frame_Stand,
        Left_Walk,
        Right_Walk,
        PYR_01,
        Dig_Down,
        Dig_Up,
        Dig_Left,
        Dig_Right,
        DiggerCount,
        PLAYER_WALK,
        PLAYER_Pyramind,
        PLAYER_WALK3D,
        PLAYER_DIGGER,
        TM_PLAYER_WALK,
        PLAYER_DOGO,

        CP_PLAYER,
        BALL,

        //Called
        CP_PLAYER_WAIT,
        CP_PLAYER_ANGLE,
        CP_PLAYER_POWER,
        CP_PLAYER_ANIMHIT,


        //BUBBLE MAN
        BM_PULLOFFSCREEN,
        BM_PULLOFFSCREEN_POINT,
        BM_PLAYER_REDLINE,
        BM_PLAYER_ELECTRIC_SHOCK,


        //viking
        EXIT,

        //Messages
        SEND_MESSAGE,
        WAITFOR_MESSAGE,
        SET_MESSAGE,

        //PLATFORM
        PLAYER_RT_WALK,
        FALL,

        //GOBLIN GOLD
        PLAYER_GOBLIN_GOLD_WALK,
        ALIEN_GG_WALK,

        PLAYER_SPOOK_WALK,
        WAIT_UNTIL_ON_SCREEN,

        PLAYER_JETRATS,

        SetLayer_BackGround,
        SetLayer_Playing,
        SetLayer_NoTop,
        /// <summary>
        /// MAX is one past the last command, usable as the size of a per-command table.
        /// </summary>
        MAX,
    };
}
