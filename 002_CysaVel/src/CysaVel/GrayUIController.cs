/*
 * Lazily created singleton that hands out gray versions of UI resources. For atlases, it clones
 * the sprite's normal atlas and its material, puts the "Unlit/GrayShader" shader on the copy, and
 * caches the copy under the normal name plus a suffix. Each GraySprite registers by Id, and
 * RemoveGrayAtlas destroys the clone and its material once no sprite is left. For textures, it
 * returns the gray shader directly or loads a ready-made gray material from Resources.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class GrayUIController
    {
        private static GrayUIController inst = null;
        private readonly string m_graySuffix = "_grayAltas";
        private Dictionary<string, AtlasCell> m_grayAtlas = new Dictionary<string, AtlasCell>();

        public static GrayUIController Inst()
        {
            if (inst == null)
            {
                inst = new GrayUIController();
            }
            return inst;
        }

        public UIAtlas GetGrayAtlas(GraySprite graySprite)
        {
            // The cache key is built from the normal atlas name, for example "Main" becomes
            // "Main_grayAltas". Two atlases with the same name therefore share one gray copy.
            string name = graySprite.NormalAtlas.name;
            string graySpriteName = GetGrayAtlasName(name);

            AtlasCell atlasCell = null;
            if (m_grayAtlas.ContainsKey(graySpriteName))
            {
                atlasCell = m_grayAtlas[graySpriteName];
            }
            else
            {
                atlasCell = new AtlasCell();

                UIAtlas normalAtlas = graySprite.NormalAtlas;
                UIAtlas graayAtlas = UIAtlas.Instantiate(normalAtlas);
                graayAtlas.name = graySpriteName;
                // The material is cloned before the shader is changed, so the original atlas
                // material used by normal sprites keeps its own shader.
                graayAtlas.spriteMaterial = Material.Instantiate(graayAtlas.spriteMaterial);
                graayAtlas.spriteMaterial.shader = GetGrayShader();
                atlasCell.GrayAtlas = graayAtlas;

                m_grayAtlas.Add(graySpriteName, atlasCell);
            }
            // Runs for both cached and new cells. AddUse ignores an Id it already holds, so
            // repeated requests from one sprite count once.
            atlasCell.AddUse(graySprite);

            return atlasCell.GrayAtlas;
        }

        public void RemoveGrayAtlas(GraySprite graySprite)
        {
            if (graySprite.GrayAtlas == null)
            {
                return;
            }
            // The gray atlas name equals the key set when the copy was built, so it finds the same
            // cell.
            string name = graySprite.GrayAtlas.name;

            if (m_grayAtlas.ContainsKey(name))
            {
                AtlasCell atlasCell = m_grayAtlas[name];
                atlasCell.SubUse(graySprite);
                if (atlasCell.UsedCount == 0)
                {
                    // Both the cloned material and the cloned atlas object are destroyed, and the
                    // entry is removed so the next request rebuilds a fresh copy.
                    GameObject.Destroy(atlasCell.GrayAtlas.spriteMaterial);
                    GameObject.Destroy(atlasCell.GrayAtlas.gameObject);
                    m_grayAtlas.Remove(name);
                }
            }
            else
            {
                LogFact.Inst().LogError("graySpriteName not found!!");
            }
        }

        private string GetGrayAtlasName(string normalAtlas)
        {
            return normalAtlas + m_graySuffix;
        }

        public Shader GetGrayShader()
        {
            // Shader.Find returns null when the named shader is not available in the build.
            return Shader.Find("Unlit/GrayShader");
        }

        public Material GetGrayMaterial(Material normalMaterial)
        {
            string materialPath = GetGrayMaterialPath(normalMaterial);
            Material grayMaterial = Resources.Load(materialPath, typeof(Material)) as Material;
            if (grayMaterial == null)
            {
                Debug.LogError("Resources.Load error: "+ materialPath);
            }

            return grayMaterial;
        }

        private string GetGrayMaterialPath(Material normalMaterial)
        {
            // For example, a material named "Icon" maps to "ShapeMaterials/Icon_gray".
            return "ShapeMaterials/" + normalMaterial.name + "_gray";
        }

        /// <summary>
        /// Pairs one cached gray atlas with the set of GraySprite Ids using it. The set is created
        /// on the first AddUse, so UsedCount is 0 before that.
        /// </summary>
        private class AtlasCell
        {
            private UIAtlas m_grayAtlas = null;
            private HashSet<int> m_useGraySprits = null;

            public UIAtlas GrayAtlas
            {
                get { return m_grayAtlas; }
                set { m_grayAtlas = value; }
            }

            public int UsedCount
            {
                get
                {
                    if (m_useGraySprits != null)
                    {
                        return m_useGraySprits.Count;
                    }
                    return 0;
                }
            }

            public void AddUse(GraySprite graySprite)
            {
                if (m_useGraySprits == null)
                {
                    m_useGraySprits = new HashSet<int>();
                }
                if (m_useGraySprits.Contains(graySprite.Id) == false)
                {
                    m_useGraySprits.Add(graySprite.Id);
                }
            }

            public void SubUse(GraySprite graySprite)
            {
                if (m_useGraySprits != null)
                {
                    if (m_useGraySprits.Contains(graySprite.Id))
                    {
                        m_useGraySprits.Remove(graySprite.Id);
                    }
                }
            }
        }
    }

}
