/*
 * Writes the positions of the children of three scene objects named dummypoint, pathpoint and
 * orderpoint to a CSV file. InitCSV must run first, because it opens the file and writes the
 * header rows. SaveCsvDataForCurScene then appends one row per child and closes the file, so
 * another InitCSV is needed before the next save.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class SpawnPointCsvSaver 
{
    public int level = 3;
    // Writer to write CSV file
    private StreamWriter sw;
    /// <summary>
    /// Running row id that starts at 0, is shared by all three groups and is not reset by InitCSV.
    /// </summary>
    private int spid;
    // CSV file's stream
    private FileStream fs;
    // Use for initialize a new CSV file and initialize it's stream
    public void InitCSV(string fullPath)
    {
        FileInfo t = new FileInfo(fullPath);
        if (!t.Directory.Exists)
        {
            t.Directory.Create();
        }
        // FileMode.Create truncates an existing file.
        fs = new FileStream(fullPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
        sw = new StreamWriter(fs, Encoding.UTF8);
        string data = string.Empty;
        // Four header rows follow: a row of explain labels, the column types, the column names,
        // and an empty separator row.
        data = @"explain,explain,explain,explain,explain,explain,explain";
        sw.WriteLine(data);
        data = @"int,string,int,float,float,float,float";
        sw.WriteLine(data);
        data = @"point_id,sence_name,position_id,positionx,PositionY,positionz,eluery";
        sw.WriteLine(data);
        data = @",,,,,,";
        sw.WriteLine(data);
    }

    public void SaveCsvDataForCurScene()
    {
        GameObject mainSencePoint = GameObject.Find("dummypoint");
        if (mainSencePoint != null)
        {
            string name = "dummypoint_";
            SaveCSVData(mainSencePoint,name);
        }

        mainSencePoint = GameObject.Find("pathpoint");
        if (mainSencePoint != null)
        {
            string name = "pathpoint_";
            SaveCSVData(mainSencePoint, name);
        }
        mainSencePoint = GameObject.Find("orderpoint");
        if (mainSencePoint != null)
        {
            string name = "orderpoint_";
            SaveCSVData(mainSencePoint, name);
        }
        sw.Close();
        fs.Close();
    }
    private void SaveCSVData(GameObject mainSencePoint,string name)
    {
        for (var i = 0; i < mainSencePoint.transform.childCount; i++)
        {
            GameObject point = mainSencePoint.transform.GetChild(i).gameObject;
            Vector3 pos = point.transform.position;
            // The group prefix is stripped from the child's name, so "pathpoint_12" gives 12; a
            // name that is not a number after stripping makes int.Parse throw FormatException.
            string namePoint = point.name.Replace(name, string.Empty);
            int id = int.Parse(namePoint);
            string data = string.Empty;
            // Columns are the row id, the loaded scene name, the point id, world x, y and z, and
            // the y Euler angle in degrees.
            data = string.Concat((spid++), ",", Application.loadedLevelName, "," + id + ",", pos.x, ",", pos.y, ",", pos.z, ",", point.transform.eulerAngles.y);
            sw.WriteLine(data);
        }
        sw.Flush();
    }
}
