/*
 * Holds one shared set of cameras and picks their viewports from the camera mode. Initialize
 * builds the single instance that GetInstance returns, so it must run first. Update refreshes the
 * matrices of every camera that exists and clears m_bLockForFrame. Because m_CamreaMode's
 * initializer runs before the constructor body, the CAMERA_SHAPES branch is the one taken as the
 * code stands: one full-screen camera and a HUD camera of the same size, with no second camera.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ENGINE
{
	public class CameraController
	{
		public enum CONST_CAMERA
		{
			CAMERA_SHAPES			= 1,
			CAMERA_ROMAN			= 2,
			CAMERA_ROMAN_SINGLE		= 3,
			CAMERA_CATFOOTBALL_SINGLE = 4,


		};

		static CameraController m_pCameraController;
		public bool m_bLockForFrame;

		public int m_nCurrentCamera = 0;

		public CONST_CAMERA m_CamreaMode = CONST_CAMERA.CAMERA_SHAPES;

		public CameraData m_CameraOne;
		public CameraData m_CameraTwo;
		public CameraData m_CameraHud;

		/// <summary>
		/// Every mode lays its viewports out on a 1024x768 area. ROMAN splits it into two 510-wide
		/// halves starting at 0 and 514, with a 4-pixel gap. ROMAN_SINGLE leaves a 2-wide strip at
		/// 1022. CATFOOTBALL_SINGLE puts a 341x256 inset at x 683, flush with the right edge.
		/// </summary>
		private CameraController()
		{
			m_CameraOne = new CameraData();
			m_CameraTwo = null;
			if (m_CamreaMode == CONST_CAMERA.CAMERA_ROMAN)
			{
				m_CameraTwo = new CameraData();
				m_CameraOne.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 0, Y = 0, Width = 510, Height = 768 };
				m_CameraTwo.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 514, Y = 0, Width = 510, Height = 768 };
			}
			if (m_CamreaMode == CONST_CAMERA.CAMERA_ROMAN_SINGLE)
			{
				m_CameraTwo = new CameraData();
				m_CameraOne.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 0, Y = 0, Width = 1020, Height = 768 };
				m_CameraTwo.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 1022, Y = 0, Width = 2, Height = 768 };
			}

			if (m_CamreaMode == CONST_CAMERA.CAMERA_CATFOOTBALL_SINGLE)
			{
				m_CameraTwo = new CameraData();
				m_CameraOne.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 0, Y = 0, Width = 1024, Height = 768 };
				m_CameraTwo.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 683, Y = 0, Width = 341, Height = 256 };
			}

			if (m_CamreaMode == CONST_CAMERA.CAMERA_SHAPES)
			{
				m_CameraOne.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 0, Y = 0, Width = 1024, Height = 768 };
				m_CameraHud = new CameraData();
				m_CameraHud.m_Viewport = new Viewport { MinDepth = 0F, MaxDepth = 1F, X = 0, Y = 0, Width = 1024, Height = 768 };
			}

			UpdateMatrices();
		}

		public static void Initialize()
		{
			m_pCameraController = new CameraController();
		}

		public static CameraController GetInstance()
		{
			return m_pCameraController;
		}

		public void Update()
		{
			UpdateMatrices();
			m_bLockForFrame = false;
		}

		/// <summary>
		/// Any value other than 0 returns m_CameraTwo, which is null in CAMERA_SHAPES mode.
		/// </summary>
		public CameraData GetCurrentCamera()
		{
			if (m_nCurrentCamera == 0)
				return m_CameraOne;
			return m_CameraTwo;
		}

		/// <summary>
		/// Unlike GetCurrentCamera, this falls back to camera one when there is no second camera.
		/// </summary>
		public CameraData GetCamera(int nCamera)
		{
			if (nCamera == 0)
				return m_CameraOne;
			if (m_CameraTwo == null)
				return m_CameraOne;
			return m_CameraTwo;
		}

		/// <summary>
		/// Null in every mode except CAMERA_SHAPES.
		/// </summary>
		public CameraData GetCurrentHud()
		{
			return m_CameraHud;
		}

		public void UpdateMatrices()
		{
			m_CameraOne.UpdateMatrices();
			if (m_CameraTwo != null)
				m_CameraTwo.UpdateMatrices();
			if (m_CameraHud != null)
				m_CameraHud.UpdateMatrices();
		}
	}//class
}
