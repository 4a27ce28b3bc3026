/*
 * Keeps a queue of attention pop-ups and opens only the page at its head. OpenPage deactivates a
 * page and adds it at the tail, or at the head when forced, and then calls DoOpen. DoOpen discards
 * destroyed head entries, opens the head if it isn't open yet, registers its UIPanel on the
 * ATTENTION layer and shows it. ClosePage removes a page and runs DoOpen again, so the next page
 * in line comes up. The name lookups scan only the leading run of open pages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace CysaVel.UI
{
    /// <summary>
    /// 注意力弹窗管理器
    /// </summary>
    public class UIAttentionPageManager
    {
        private static UIAttentionPageManager m_instance;
        private LinkedList<UIAttentionPage> m_list = new LinkedList<UIAttentionPage>();


        /// <summary>
        /// 获取UIAttentionPageManager的单例
        /// </summary>
        public static UIAttentionPageManager Instance
        {
            get
            {
                // Created on first access; Release resets it, so the next access starts with an
                // empty queue.
                if (m_instance == null)
                {
                    m_instance = new UIAttentionPageManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }


        /// <summary>
        /// 释放
        /// </summary>
        public static void Release()
        {
            if(m_instance!=null)
                m_instance.Destroy();
            m_instance = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {

        }


        /// <summary>
        /// 清空
        /// </summary>
        private void Destroy()
        {
        }


        /// <summary>
        /// 界面的管理器打开注意力弹窗      
        /// 因为限定了一个界面本身只能该界面自身开启，所以这里传回来的是界面本身
        /// </summary>
        /// <param name="page">界面脚本本身</param>
        /// <param name="forceShow">强制开启界面，true时强制开启并 插入列表中的第一位，false为follow队列</param>
        public void OpenPage(UIAttentionPage page, bool forceShow = false)
        {
            // Stays inactive until DoOpen reaches it at the head and Show activates it.
            page.gameObject.SetActive(false);
            if (!forceShow)
            {
                m_list.AddLast(page);
            }
            else
            {
                // DoOpen checks only the new head, so a forced page is opened even while the
                // previous head is still open.
                m_list.AddFirst(page);
            }   
            DoOpen();

        }

        public bool IsHaveAttentionPages()
        {
            return m_list.Count > 0;
        }

        /// <summary>
        /// 是否已经打开 过注意力弹窗
        /// </summary>
        /// <param name="name">注意力弹窗的窗口名</param>
        public bool IsAttentionPageOpen(string name)
        {
            // A null or closed entry ends the search. For example, in [open A, closed B, open C],
            // C is reported as not open.
            LinkedListNode<UIAttentionPage> first = m_list.First;
            while (first != null)
            {
                UIAttentionPage temp = first.Value;
                // Unity's overloaded == makes a destroyed page compare equal to null.
                if (temp == null)   //窗口被关闭，或者销毁，不是open的情况
                    return false;
                if (temp.IsOpen == true)
                {
                    if (temp.name.CompareTo(name) == 0)
                        return true;
                }
                else
                    return false;
                first = first.Next;
            }

            return false;
        }


        /// <summary>
        /// 获取已打开的注意力弹窗
        /// </summary>
        /// <param name="name">注意力弹窗名</param>
        /// <returns>注意力弹窗</returns>
        public UIAttentionPage GetAttentionPage(string name)
        {
            // Repeats the same walk after the check to return the matching page.
            if (IsAttentionPageOpen(name))
            {
                LinkedListNode<UIAttentionPage> first = m_list.First;
                while (first != null)
                {
                    UIAttentionPage temp = first.Value;
                    if (temp == null)   //窗口被关闭，或者销毁，不是open的情况
                        return null;
                    if (temp.IsOpen == true)
                    {
                        if (temp.name.CompareTo(name) == 0)
                            return temp;
                    }
                    else
                        return null;
                    first = first.Next;
                }
            }
            return null;
        }



        /// <summary>
        /// 开启下一个注意力弹窗
        /// </summary>
        public void DoOpen()
        {

            LinkedListNode<UIAttentionPage> first = m_list.First;
            UIAttentionPage page 
                = (first!=null)?first.Value:null;
            if (first == null) // 链表中为空 
                return;


            // With [destroyed, destroyed, P], two recursive passes remove the dead entries and the
            // third opens P.
            if (page == null) // 尝试开启已经销毁的窗口
            {
                m_list.RemoveFirst();
                DoOpen();             
                return;
            }

            // Pages behind an open head stay queued until it closes.
            if (page.IsOpen)    //  是注意力弹窗 已经被打开
                return;
  
            // Open runs before the UIPanel check, so a page without a panel stays marked open and
            // inactive at the head, and later calls return early at the IsOpen check.
            page.Open();
            UIPanel panel = page.gameObject.GetComponent<UIPanel>();
            if (panel == null)
            {
                LogFact.Inst().LogError(page.gameObject.name + " Lack The Component UIPanel");
                return;
            }
            UIManager.Instance.AddPanel(panel, UILayerEnum.ATTENTION, false);
            page.Show();
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="page">关闭的窗口的本身对象</param>
        public void ClosePage(UIAttentionPage page)
        {          
            DoClosePage(page);
            // Runs after the removal, so the new head, if there is one, gets opened.
            DoOpen();
        }

        public void DoClosePage(UIAttentionPage page)
        {
            page.Hide();
            // The entry is removed before DoClose, which may destroy the object at once.
            m_list.Remove(page);
            page.DoClose();
        }



        
    }
}
