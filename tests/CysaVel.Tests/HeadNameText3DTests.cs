using System;
using System.IO;
using Battle;
using UnityEngine;
using Xunit;
using static Harness;

// The name over a role's head, as HeadInfo3D.SetNameLab takes it from the pool on the shipped view: its sprites
// (UISprite3D) refresh from their atlas when they wake.
[Collection("StandInHost")]
public class HeadNameText3DTests
{
    [Fact]
    public void ShippedNameViewWakesAndTakesAName()
    {
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-name3d-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), folder);
        Reset.To(folder);
        StringWriter errors = new StringWriter();
        TextWriter oldError = Console.Error;
        Console.SetError(errors);
        try
        {
            GameObject name = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/NameText3D", true);
            name.GetComponent<HeadNameText3D>().SetHeadNameInfo("Wanderer", 0, false);
            Assert.DoesNotContain("Exception", errors.ToString());
        }
        finally
        {
            Console.SetError(oldError);
            Reset.To(oldFolder);
            Directory.Delete(folder, true);
        }
    }
}
