/*
 * String helpers for asset paths: they turn backslashes into slashes and cut extensions, leading
 * folders or the "(Clone)" suffix. They also build animation folder paths, prefix
 * persistentDataPath and search folders under Assets/Resources.
 */
using UnityEngine;
using System.IO;

public class FilePathUtils 
{
    public static string GetMobileFilePath(string path)
    {
        // Plain concatenation, so path needs a leading "/": "/a.bin" becomes persistentDataPath +
        // "/a.bin".
        return Application.persistentDataPath + path;
    }
    public static string FixPath(string path)
    {
        string strPath = string.Empty;        
        strPath = path.Replace("\\", "/");       
        return strPath;
    }

    /// <summary>
    /// 路径转为Unix 形式 无后缀
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string FixToUnixPath(string path)
    {
        string strPath = string.Empty;
        strPath = path.Replace("\\", "/");
        string fileName = Path.GetFileNameWithoutExtension(strPath);
        string fileParent = Path.GetDirectoryName(strPath);
        strPath = fileName;
        // A bare file name has no parent and returns only its name, e.g. "btn.prefab" gives "btn".
        if (!string.IsNullOrEmpty(fileParent))
        {
            strPath = fileParent + "/" + fileName;
        }
        return strPath;
    }

    public static string FixPathByString(string root, string searchDir)
    {
        // Relative to the working directory and looks two levels down: for root "Role/" and
        // searchDir "Hero/", a folder Assets/Resources/Role/Npc/Hero yields "Role/Npc/Hero/".
        // searchDir must end in "/" to match, and null means no match.
        DirectoryInfo direction = new DirectoryInfo("Assets/Resources/"+ root);
        DirectoryInfo[] files = direction.GetDirectories(); 
        for (int i = 0; i < files.Length; i++)
        {
            DirectoryInfo[] filesTF = files[i].GetDirectories();
            foreach (DirectoryInfo tf in filesTF)
            {
                if (searchDir == (tf.Name + "/"))
                {
                    return root  + files[i].Name + "/" + searchDir;
                }
            } 
        }
        return null;
    }

    public static string FixPathToResources(string path, int n=2)
    {
        for (int i = 0; i != n; ++i)
        {
            // Each pass drops the text up to and including the first "/":
            // "Assets/Resources/Ui/a.prefab" with n = 2 gives "Ui/a.prefab". With no "/" left,
            // IndexOf gives -1, index becomes 0 and the path is unchanged.
            int index = path.IndexOf('/') + 1;
            path = path.Substring(index, path.Length - index);
        }
        return path;
    }

    public static string FixPrefabName(string name)
    {
        if (name.Contains("(Clone)"))
        {

            // Cuts from the last "(": "Hero(Clone)" gives "Hero", while "Hero (Clone)" gives "Hero
            // " with its space.
            int index = name.LastIndexOf('(');
            name = name.Substring(0, index);
        }
        return name;
    }

    public static string FixAnimPath(string animPath)
    {
        int lastIndex = animPath.LastIndexOf('/');
        // Puts an "animation" folder before the last segment: "Role/hero" gives
        // "Role/animation/hero", then a trailing "/" is added.
        animPath = animPath.Substring(0, lastIndex + 1) + "animation" + animPath.Substring(lastIndex, animPath.Length - lastIndex);
        if (!animPath.EndsWith("/"))
        {
            animPath = animPath + "/";
        }
        return animPath;
    }

    public static string FixArmAnimPath(string animPath)
    {
        int lastIndex = animPath.LastIndexOf('/');
        // Same as FixAnimPath but with "_arm" appended: "Role/hero" gives
        // "Role/animation/hero_arm/".
        animPath = animPath.Substring(0, lastIndex + 1) + "animation" + animPath.Substring(lastIndex, animPath.Length - lastIndex) +"_arm";
        if (!animPath.EndsWith("/"))
        {
            animPath = animPath + "/";
        }
        return animPath;
    }

    public static string FixFileWithoutExtension(string fileName)
    {
        // Cuts at the last ".": "hero.prefab" gives "hero"; a name with no dot is returned as is.
        int lastIndex = fileName.LastIndexOf('.');
        if (lastIndex < 0)
            return fileName;
        fileName = fileName.Substring(0, lastIndex);
        return fileName;
    }
}
