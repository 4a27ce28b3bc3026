/*
 * Loads the combine_res_weapon.txt table into a dictionary keyed by the prefab column, so each
 * prefab name maps to one record of asset paths for a weapon. Load builds the file path and passes
 * DoParse to a DictFileReader. DoParse pulls rows with ReadRow, turns each into a Model, keeps the
 * first row per key, then reports the file name through the stored callback. GetModel and Dict
 * read the same dictionary, which stays null until DoParse has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//组合资源武器
public class DictCombineResWeapon
{
	// 属性Dict
    private Dictionary<string, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictCombineResWeapon()
	{ 
	
	}

    public Dictionary<string, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    /// <summary>
    /// A null prefab makes ContainsKey throw ArgumentNullException. An unknown prefab returns null
    /// without a log, unlike the not-yet-parsed case.
    /// </summary>
    public Model GetModel(string prefab)
	{   
        if( this.m_dict == null ){
            Debug.LogError("DictCombineResWeapon m_dict Is Null");
            return null;
        }
        
        if( m_dict.ContainsKey(prefab) )
            return m_dict[prefab];
        return null;
	}

	[System.SerializableAttribute]
	public class Model
    {  
        // 组装预设Prefab 
        public string prefab;
        // 武器Layer
        public string layer;
        // 模型 资源
        public string path_model;
        // 动画 资源
        public string path_anim;
        // 武器 主贴图 资源
        public string path_main_tex;
        // 武器 细节遮罩 资源
        public string path_mask_tex;
        // 使用的材质模版 资源
        public string path_mat_template;
        // Splash 资源
        public string path_splash_anim;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy, but every field is a string, so editing the clone's fields leaves the
            // stored record unchanged.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        // Keeps exactly one separator: "Dict" and "Dict/" both become
        // "Dict/combine_res_weapon.txt".
        if( !fileSpec.EndsWith("/") ){
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "combine_res_weapon.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // A fresh dictionary on each parse, so a reload drops entries from the previous file
        // instead of merging them.
        m_dict = new Dictionary<string, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // A null or empty row ends the loop, and no row after it is read.
            if( record == null ||  record.Length == 0 )
            {
                break;
            }
           
            Model model = new Model();

            // Each row needs at least eight fields. A shorter row throws IndexOutOfRangeException,
            // which stops the parse before the callback.
            model.prefab = DictTypeConvert.ParseString(record[0]);//组装预设Prefab
			model.layer = DictTypeConvert.ParseString(record[1]);//武器Layer
			model.path_model = DictTypeConvert.ParseString(record[2]);//模型 资源
			model.path_anim = DictTypeConvert.ParseString(record[3]);//动画 资源
			model.path_main_tex = DictTypeConvert.ParseString(record[4]);//武器 主贴图 资源
			model.path_mask_tex = DictTypeConvert.ParseString(record[5]);//武器 细节遮罩 资源
			model.path_mat_template = DictTypeConvert.ParseString(record[6]);//使用的材质模版 资源
			model.path_splash_anim = DictTypeConvert.ParseString(record[7]);//Splash 资源

            // The first row for a prefab wins; later rows with the same prefab are only logged.
            if( !m_dict.ContainsKey(model.prefab) )
            {
               m_dict.Add(model.prefab,model);
            }
            else
			{
				Debug.LogError("DictCombineResWeapon Parse:Same Key = " + model.prefab);
			}
        }
        //加载完成，但未填充实体
        if( m_loadFinishedCallBack != null )
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
