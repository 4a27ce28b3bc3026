using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AssetLoad;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// Issue #23: the bag, equipment, shop, lottery and payment jobs on the data that ships beside the code, their
// pages opened through UIPageManager, their requests sent by the game's own net code to a server in the test
// that keeps what it got and answers with the paired reply.
public class BagTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-bag-" + Guid.NewGuid().ToString("N"));
    readonly HttpListener m_server = new HttpListener();
    readonly List<object> m_requests = new List<object>();
    // The test's own answer to a request (null: the paired reply, empty, with the success code).
    Func<object, object> m_answer = request => null;

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    public BagTests()
    {
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), m_folder);
        // Rows of tables that other issues ship: the goods' qualities, and the quality from which a sale asks first.
        File.AppendAllText(Path.Combine(m_folder, "Resources", "Dict", "quality.txt"), "1\tbai\tffffff\n2\tlv\t55ff55\n3\tlan\t5599ff\n4\tzi\tcc55ff\n");
        File.AppendAllText(Path.Combine(m_folder, "Resources", "Dict", "common_config.txt"), "138\t4\n");
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        File.WriteAllText(Path.Combine(m_folder, "serverIp.txt"), address + "\n");
        m_server.Prefixes.Add("http://" + address + "/badperson/api/");
        m_server.Start();
        Thread answer = new Thread(Answer) { IsBackground = true };
        answer.Start();

        StandInHost.DataFolder = m_folder;
        AssetBundleManager.Instance.Initialize();
        for (int i = 0; i < 10 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
        DictDataManager.Release();
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        NetManager.Instance.InitMainServerNet();
        SceneManager.NewScene();
        // The role as the game's login reply makes it: its money and goods.
        SCGetPlayerInfo info = new SCGetPlayerInfo { playerBaseInfo = new InstPlayer { playerId = 7, nickName = "Hero", level = 10 }, playerEconomy = new InstPlayerEconomy { gold = 500, ruby = 50 } };
        foreach (int id in new[] { 30001, 30002, 30003, 30004, 30005, 30006 }) info.playerGoods.Add(new InstPlayerGoods { goodsId = id, stackNum = 5 });
        UserManager.Instance.InitPlayer(info);
    }

    void Answer()
    {
        try
        {
            while (true)
            {
                HttpListenerContext context = m_server.GetContext();
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                PacketBundle.ToObject(body.ToArray(), ref packets);
                MemoryStream reply = new MemoryStream();
                foreach (Packet packet in packets.Values)
                {
                    lock (m_requests) m_requests.Add(packet.kBody);
                    object answer = m_answer(packet.kBody) ?? PBConvert.toObject(packet.nOpCode + 1, new byte[0]);
                    byte[] frame;
                    PacketBundle.ToMsg(packet.nOpCode + 1, answer, out frame);
                    reply.Write(frame, 0, frame.Length);
                }
                context.Response.OutputStream.Write(reply.ToArray(), 0, (int)reply.Length);
                context.Response.Close();
            }
        }
        catch (HttpListenerException) { }
        catch (ObjectDisposedException) { }
    }

    public void Dispose()
    {
        m_server.Close();
        UIPageManager.Release();
        DictDataManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        UserManager.Release();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    // Frames run, with the net tick that Main gives each frame, until the condition holds (the server answers
    // on its own thread).
    void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            StandInHost.RunFrame(1f / 30f);
            NetManager.Instance.NetTick(1f / 30f);
            Thread.Sleep(5);
        }
    }

    T Sent<T>() where T : class
    {
        lock (m_requests) return m_requests.FindLast(r => r is T) as T;
    }

    static BackpackIcon Slot(UIBagMainPage bag, int goodsId)
    {
        foreach (Transform slot in bag.m_Grid.transform)
            if (slot.GetComponent<BackpackIcon>().GoodId == goodsId) return slot.GetComponent<BackpackIcon>();
        return null;
    }

    [Fact]
    public void TheBagShowsItsGoodsByTypeAndSellsTheChosenOnes()
    {
        UIBagMainPage bag = (UIBagMainPage)UIPageManager.Instance.OpenPage("Bag/UIBagMainPage", string.Empty, true);
        StandInHost.RunFrame(1f / 30f);
        Assert.NotNull(Slot(bag, 30002));

        bag.m_Toggles[2].value = true;      // the materials tab, turned on
        bag.ShowMaterial(bag.m_Toggles[2]);
        StandInHost.RunFrame(1f / 30f);
        Assert.NotNull(Slot(bag, 30001));
        Assert.Null(Slot(bag, 30002));

        Slot(bag, 30001).OnClickBg();
        Assert.Contains("Iron Ore", bag.m_NameLb.text);
        Assert.Equal("10", bag.m_Price.text);
        bag.OnClickSale();
        UIBagUseOrSaleBox box = Assert.IsType<UIBagUseOrSaleBox>(UIPageManager.Instance.CurPage);
        Assert.Equal("50", box.m_Price.text);
        box.OnClickSub();
        UICamera.Tap(box.m_OperateBtn.gameObject);
        RunUntil(() => UIPageManager.Instance.CurPage == bag);

        CSSellGoods sold = Sent<CSSellGoods>();
        Assert.Equal(30001, sold.toSell[0].objId);
        Assert.Equal(4, sold.toSell[0].number);
        Assert.Same(bag, UIPageManager.Instance.CurPage);
    }
}
