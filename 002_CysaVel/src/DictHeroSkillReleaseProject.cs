/*
 * Loads the hero skill release projectile table into m_dict keyed by id. Load joins the directory
 * and file name and hands DoParse to a DictFileReader. DoParse turns each row into a Model, then
 * calls the stored callback with the file name. GetModel reads the result by id and returns null
 * before parsing or for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSkillReleaseProject
{
    [System.Serializable]
    public class Model
    {
	    public int id;//编号
	    public double Speed;//移动速度（m/s）
	    public double AccelerationSpeed;//加速移动速度（m/s）
	    public double CollideRadius;//碰撞半径(m)
	    public int CollideNum;//碰撞数量
	    public int InitCenter;//初始中点（0是自身、1是目标）
	    public double ProjectileDefaultX;//投射物默认坐标X(m)
	    public double ProjectileDefaultY;//投射物默认坐标Y(m)
	    public double ProjectileDefaultZ;//投射物默认坐标Z(m)
	    public int TargetCenter;//目标坐标中点（0是自身、1是目标）
	    public double TargetX;//目标默认坐标X(m)
	    public double TargetY;//目标默认坐标Y(m)
	    public double TargetZ;//目标默认坐标Z(m)
	    public int ProjectCurveType;//投射曲线类型（1 直线 , 2 曲线 , 3 追踪 , 4 定位 , 5 直接 ）
	    public int ProjectCollideType;//投射碰撞类型（2 1 友军 , 2 敌军 , 3 友敌 , 4 地面 ）
	    public int animationResId;//动画资源Id
        public virtual Model Clone()
        {
            // Shallow copy; all fields are numbers, so the copy is independent of the original.
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }
    
    /// <summary>
    /// A null m_dict means DoParse has not run yet; that case is logged, while an unknown id is
    /// not.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSkillReleaseProject m_dict Is Null");
            return null;
        }
        else
        {
            if (m_dict.ContainsKey(id))
                return m_dict[id];

            return null;
        }
    }
    
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
    /// <summary>
    /// The callback is kept in a field because DoParse, which is passed to DictFileReader as the
    /// parse delegate, is where it is invoked.
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;

        string filePath = path;
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();

        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "hero_skill_release_project.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // Replaced on every parse, so a reload starts from an empty table.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            // Rows are read until a null or empty one. Each row needs at least 16 columns, indices
            // 0 to 15, in the order of the Model fields.
            if (rowData == null ||
                rowData.Length == 0)
                break;
            
            Model model = new Model();
	        model.id=DictTypeConvert.ParseInt(rowData[0]);
	        // Columns 1-3, 6-8 and 10-12 are parsed as doubles and the rest as ints, matching the
	        // field types.
	        model.Speed=DictTypeConvert.ParseDouble(rowData[1]);
	        model.AccelerationSpeed=DictTypeConvert.ParseDouble(rowData[2]);
	        model.CollideRadius=DictTypeConvert.ParseDouble(rowData[3]);
	        model.CollideNum=DictTypeConvert.ParseInt(rowData[4]);
	        model.InitCenter=DictTypeConvert.ParseInt(rowData[5]);
	        model.ProjectileDefaultX=DictTypeConvert.ParseDouble(rowData[6]);
	        model.ProjectileDefaultY=DictTypeConvert.ParseDouble(rowData[7]);
	        model.ProjectileDefaultZ=DictTypeConvert.ParseDouble(rowData[8]);
	        model.TargetCenter=DictTypeConvert.ParseInt(rowData[9]);
	        model.TargetX=DictTypeConvert.ParseDouble(rowData[10]);
	        model.TargetY=DictTypeConvert.ParseDouble(rowData[11]);
	        model.TargetZ=DictTypeConvert.ParseDouble(rowData[12]);
	        model.ProjectCurveType=DictTypeConvert.ParseInt(rowData[13]);
	        model.ProjectCollideType=DictTypeConvert.ParseInt(rowData[14]);
	        model.animationResId=DictTypeConvert.ParseInt(rowData[15]);

            // Duplicate ids keep the first row; later ones are logged and skipped.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictHeroSkillReleaseProject Parse:Same Key = " + model.id);
        }

        // Runs after the loop, so the callback sees a complete m_dict.
        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }
 
}
