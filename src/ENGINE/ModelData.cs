/*
 * Describes one 3D model by file name, loads it through the content manager on request, and can
 * replace every effect on the loaded model with clones of another effect. Load does its work once
 * per successful load. ConvertToEffect needs the model loaded and skips the work when the same
 * shader name is already recorded.
 */
using System;
using System.Collections.Generic;
using TheGame;

namespace ENGINE
{
    public class ModelData
    {
        public CUSTOM_PROCESSOR m_eProcessor;
        public bool     m_bLoadedModel              = false;
        public string   m_sFileName                 = "None";
        public Microsoft.Xna.Framework.Graphics.Model m_Mesh;
        private float m_Radius = 0.0f;
        public Microsoft.Xna.Framework.Graphics.Texture[] m_Textures = null;
        /// <summary>
        /// Name of the effect currently on the model; ConvertToEffect compares against it.
        /// </summary>
        public string   m_sAssignedEffect = "BasicEffect";
        
        public ModelData()
        {

        }
        public ModelData(string _sFileName, int _Processor = (int)CUSTOM_PROCESSOR.ModelProcessor)
        {
            m_sFileName = _sFileName;
            m_eProcessor = (CUSTOM_PROCESSOR)_Processor;
        }

        public void LoadRequest()
        {
            Load(m_sFileName);
        }

        public Microsoft.Xna.Framework.Graphics.Model GetModel()
        {
            return m_Mesh;
        }

        public void Load()
        {
            // A failed load leaves m_bLoadedModel false, so a later call tries again.
            if (m_bLoadedModel == true) return;
            try
            {
                // Only the text before the first dot is used, so "ship.fbx" loads
                // Graphics\Models\ship.
                string[] myStrings = m_sFileName.Split('.');
                m_Mesh = Game1.content.Load<Microsoft.Xna.Framework.Graphics.Model>("Graphics\\Models\\" + myStrings[0]);
                this.m_bLoadedModel = true;
            }
            catch
            {
            }
        }
        public bool ConvertToEffect(Microsoft.Xna.Framework.Graphics.Effect replacementEffect, string sShaderName)
        {
            // The name is recorded before the swap and only names are compared, so a second call
            // with the same name but another effect does nothing.
            if (m_sAssignedEffect == sShaderName) return true; //ignore already set effects
            if (m_Mesh == null) return false;
            m_sAssignedEffect = sShaderName;

            ChangeEffectUsedByModel(m_Mesh, replacementEffect);
            return true;
        }
        static private void ChangeEffectUsedByModel(Microsoft.Xna.Framework.Graphics.Model model, Microsoft.Xna.Framework.Graphics.Effect replacementEffect)
        {
            // Maps each original effect to its clone, so parts that share an effect, across all
            // meshes, also share one clone.
            System.Collections.Generic.Dictionary<Microsoft.Xna.Framework.Graphics.Effect, Microsoft.Xna.Framework.Graphics.Effect> _Pair = new System.Collections.Generic.Dictionary<Microsoft.Xna.Framework.Graphics.Effect, Microsoft.Xna.Framework.Graphics.Effect>();

            foreach (Microsoft.Xna.Framework.Graphics.ModelMesh _Mesh in model.Meshes)
            {
                // Effects may be BasicEffect or a previously assigned replacement effect.
                foreach (Microsoft.Xna.Framework.Graphics.Effect _Effect in _Mesh.Effects)
                {
                    if (!_Pair.ContainsKey(_Effect))
                    {
                        Microsoft.Xna.Framework.Graphics.Effect _JetGunEffect = replacementEffect.Clone();
                        try
                        {
                            // Texture and TextureEnabled are copied from the BasicEffect
                            // properties, or from same-named parameters of an already replaced
                            // effect. If copying throws, the clone is used as it is.
                            Microsoft.Xna.Framework.Graphics.BasicEffect _Basic = _Effect as Microsoft.Xna.Framework.Graphics.BasicEffect;
                            if (_Basic != null)
                            {
                                _JetGunEffect.Parameters["Texture"].SetValue(_Basic.Texture);
                                _JetGunEffect.Parameters["TextureEnabled"].SetValue(_Basic.TextureEnabled);
                            }
                            else
                            {
                                _JetGunEffect.Parameters["Texture"].SetValue(_Effect.Parameters["Texture"].GetValueTexture2D());
                                _JetGunEffect.Parameters["TextureEnabled"].SetValue(_Effect.Parameters["TextureEnabled"].GetValueBoolean());
                            }
                        }
                        catch
                        {

                        }
                        _Pair.Add(_Effect, _JetGunEffect);
                    }
                }

                foreach (Microsoft.Xna.Framework.Graphics.ModelMeshPart _Part in _Mesh.MeshParts)
                {
                    // Each part's effect is listed in its mesh's Effects, which the loop above has
                    // mapped, so this lookup finds a clone.
                    _Part.Effect = _Pair[_Part.Effect];
                }
            }
        }
        public void Load(string sFileName)
        {
            // Only checks that the name is not empty; the load itself always uses m_sFileName.
            if (sFileName != "")
            {
                Load();
            }
        }
    }
}
