/*
 * Downloads an announcement page, reads its markup as XML and turns it into an AnnounceDate
 * holding AnnounceSingleInfo entries, handed back through a callback. Both public load methods
 * start the same coroutine and differ only in which parser reads the document: the in-game layout
 * or the login layout. A failed download or parse becomes one error entry rather than an
 * exception. The running coroutine is kept in a field so Release can stop it, and a second load
 * overwrites that field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;

public class HTMLLoader
{
    /// <summary>
    /// Handle of the latest download started by either load method. Release clears it.
    /// </summary>
    Coroutine coroutine;

    public HTMLLoader()
    {
    }

    public void LoadAnnounceInGame(string webUrl, Action<AnnounceDate> onFinish)
    {
        coroutine = CysaVel.RunCoroutine.Run(DownloadAnnounce(true, webUrl, onFinish));
    }

    public void LoadAnnounceLogin(string webUrl, Action<AnnounceDate> onFinish)
    {
        coroutine = CysaVel.RunCoroutine.Run(DownloadAnnounce(false, webUrl, onFinish));
    }

    /// <summary>
    /// Runs over several frames: it waits for the request, then builds a result. Every branch
    /// assigns data, so onFinish never gets null, but it is not called at all if Release stops the
    /// coroutine first.
    /// </summary>
    private IEnumerator DownloadAnnounce(bool isInGame, string webUrl, Action<AnnounceDate> onFinish)
    {
        AnnounceDate data = null;

        var www = new WWW(webUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            // Error results put "Error" in the second argument and the message in the third, the
            // same places the login parser uses for title and content.
            data = new AnnounceDate(false, new List<AnnounceSingleInfo>());
            data.Announceinfos.Add(new AnnounceSingleInfo(string.Empty, "Error", www.error));
        }
        else
        {
            // Markup is loaded as XML, so "&nbsp;" is not a defined entity and "<br>" is never
            // closed. Both would make LoadXml fail unless they are replaced first.
            string html = www.text.Replace("&nbsp;", " ").Replace("<br/>", "\n").Replace("<br>", "\n");
            XmlDocument xml = new XmlDocument();
            // With no resolver, an external DTD or entity referenced by the page is not fetched
            // while loading.
            xml.XmlResolver = null;

            try
            {
                xml.LoadXml(html);

                if (isInGame)
                {
                    data = LoadAnnounceInGame(xml);
                }
                else
                {
                    data = LoadAnnounceOnLogin(xml);
                }
            }
            catch (Exception e)
            {
                // Any exception from the parsers also lands here. This includes a null reference
                // when the page shape differs from what they expect.
                data = new AnnounceDate(false, new List<AnnounceSingleInfo>());
                data.Announceinfos.Add(new AnnounceSingleInfo(string.Empty, "Error", e.Message));
            }
        }

        if (onFinish != null)
        {
            onFinish(data);
        }
    }

    /// <summary>
    /// The flag is true only for in-game results. Entries come from the left column, and the right
    /// column fills in their announce text.
    /// </summary>
    private AnnounceDate LoadAnnounceInGame(XmlDocument xml)
    {
        AnnounceDate newData = new AnnounceDate(true, new List<AnnounceSingleInfo>());
        // The container is taken as the first child of the first body element, so a page without
        // one fails here.
        XmlNode newsElement = xml.GetElementsByTagName("body")[0].FirstChild;

        foreach (XmlNode node in newsElement.ChildNodes)
        {
            XmlAttribute attr = node.Attributes["class"];
            if (attr == null)
            {
                continue;
            }

            // Order matters. If "mainleft" comes first with 3 entries and "mainright" has 2
            // "contentview" nodes, the first 2 entries get announce text and the third keeps only
            // its button title.
            if (attr.Value == "mainleft")
            {
                foreach (XmlNode newNode in node.ChildNodes)
                {
                    XmlAttribute attribute = newNode.Attributes["class"];
                    if (attribute!=null&&attribute.Value == "mainleftWrap")
                    {
                        // Each direct child of the "mainleftWrap" node is walked as a list of entries,
                        // and each of those children adds one entry, in document order.
                        foreach (XmlNode songNode in newNode.ChildNodes)
                        {
                            XmlNodeList songInfoList = songNode.ChildNodes;

                            for (int i = 0; i < songInfoList.Count; i++)
                            {
                                // An entry is added even when no "leftTitle" child is found, in
                                // which case ButtonTitle keeps its default.
                                AnnounceSingleInfo songInfo = new AnnounceSingleInfo();
                                XmlNode song = songInfoList[i];

                                XmlNodeList songAttributeList = song.ChildNodes;
                                for (int j = 0; j < songAttributeList.Count; j++)
                                {
                                    // Every child here must carry a class attribute. Otherwise the
                                    // indexer returns null and reading Value throws, which the
                                    // handler turns into an error entry.
                                    if (songAttributeList[j].Attributes["class"].Value == "leftTitle")
                                    {
                                        songInfo.ButtonTitle = songAttributeList[j].InnerText;
                                    }
                                }

                                newData.Announceinfos.Add(songInfo);
                            }
                        }
                    }
                }
            }
            else if (attr.Value == "mainright")
            {
                XmlNodeList rightChildList = node.ChildNodes;
                // Pairs the n-th "contentview" child with the n-th entry. Surplus "contentview"
                // nodes append new entries that have no button title.
                int newdataIndex = 0;

                for (int i = 0; i < rightChildList.Count; i++)
                {
                    XmlAttribute nameAttribute = rightChildList[i].Attributes["name"];
                    if (nameAttribute == null || nameAttribute.Value != "contentview")
                    {
                        continue;
                    }

                    AnnounceSingleInfo songInfo = null;
                    if (newdataIndex < newData.Announceinfos.Count)
                    {
                        songInfo = newData.Announceinfos[newdataIndex];
                    }
                    else
                    {
                        songInfo = new AnnounceSingleInfo();
                        newData.Announceinfos.Add(songInfo);
                    }
                    newdataIndex++;

                    XmlNode contentNode = rightChildList[i];
                    XmlNodeList nodeList = contentNode.ChildNodes;

                    for (int j = 0; j < nodeList.Count; j++)
                    {
                        if (nodeList[j].Attributes["class"].Value == "right-newcont")
                        {
                            XmlNode firstNode = nodeList[j].FirstChild;
                            XmlNode innerFirstChild = firstNode.FirstChild;
                            // The title is the text of the innermost first child. Because
                            // InnerText joins the children in order, that title is always a prefix
                            // of the full text.
                            string title = innerFirstChild.FirstChild.InnerText;

                            songInfo.AnnounceTitle = title;

                            string decs = innerFirstChild.InnerText;
                            // Strips the title prefix from the full text. For example, "NewsBody
                            // text" with title "News" gives Substring(4, 9), which is "Body text".
                            songInfo.AnnounceDecs = decs.Substring(title.Length, decs.Length - title.Length).Trim();
                        }
                    }
                }
            }
        }

        return newData;
    }

    private AnnounceDate LoadAnnounceOnLogin(XmlDocument xml)
    {
        // Login results carry the same false flag as error results.
        AnnounceDate newData = new AnnounceDate(false, new List<AnnounceSingleInfo>());
        XmlNode newsElement = xml.GetElementsByTagName("body")[0].FirstChild;

        for (int i = 0; i < newsElement.ChildNodes.Count; i++)
        {
            XmlNode node = newsElement.ChildNodes[i];

            XmlAttribute attr = node.Attributes["class"];
            // Each "newsWrap" child adds exactly one entry. Missing title or content leaves that
            // field as an empty string.
            if (attr == null || attr.Value != "newsWrap")
            {
                continue;
            }

            string title = string.Empty;
            string context = string.Empty;

            foreach (XmlNode newsNode in node.ChildNodes)
            {
                attr = newsNode.Attributes["class"];
                if (attr == null)
                {
                    continue;
                }

                if (attr.Value == "newsTitle")
                {
                    // If several "newsTitle" nodes exist, the last one wins. The same holds for
                    // "newsCont".
                    title = newsNode.InnerText.Trim();
                }
                else if (attr.Value == "newsCont")
                {
                    context = newsNode.InnerText.Trim();
                }
            }

            newData.Announceinfos.Add(new AnnounceSingleInfo(string.Empty, title, context));
        }

        return newData;
    }

    public void Release()
    {
        // Stopping it means any pending onFinish callback for this download will not run.
        CysaVel.RunCoroutine.Stop(coroutine);
        coroutine = null;
    }
}
