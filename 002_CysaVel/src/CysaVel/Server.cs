/*
 * Read-only view of one game server built from a PB.ServerInfo. InitData copies its fields, and
 * the properties expose them, with State converted to the ServerState enum. Until InitData runs,
 * every property holds its default value.
 */
using System;

namespace CysaVel
{
    /// <summary>
    /// 区服实体
    /// </summary>
    public class Server
    {
        public Server()
        { 
        }

        // 获取区全局id
        public long GlobalId
        {
            get { return m_globalId; }
        }

        // 显示区服Id 名称为服务器排序号，数值越小认为区服越靠前，数据库Id不变，只做展示用
        public int ServerId
        {
            get { return m_serverId; }
        }

        /// <summary>
        /// Taken from displayServerId in InitData and stored separately from ServerId.
        /// </summary>
        public int DisplayServerId
        {
            get { return m_displayServerId; }
        }

        // 获取区服名称
        public String ServerName
        {
            get { return m_serverName; }
        }

        // 获取服务器ip
        public String ServerIp
        {
            get { return m_serverIp; }
        }

        /// 获取区服状态
        public ServerState State
        {
            get { return m_serverState; }
        }
     
        /// 初始化数据
        public void InitData(CysaVel.PB.ServerInfo serverInfo)
        {
            m_globalId = serverInfo.globalId;
            m_serverId = serverInfo.serverId;
            m_serverName = serverInfo.serverName;
            m_serverIp = serverInfo.serverIp;
            // The cast does not check the range, so a serverState outside 0 to 4 becomes an
            // unnamed ServerState value.
            m_serverState = (ServerState)serverInfo.serverState;
            m_displayServerId = serverInfo.displayServerId;
        }

        public enum ServerState
        {
            SERVER_STATE_NORMAL = 0,
            SERVER_STATE_RECOMMEND = 1,
            SERVER_STATE_MAINTAIN = 2,
            SERVER_STATE_BUSY = 3,
            SERVER_STATE_CONGESTION = 4,
        }

        // 全局区服Id
        private long m_globalId;
        // 服务器名称为服务器排序号，数值越小认为区服越靠前，数据库Id不变，只做展示用
        private int m_serverId;
        // 服务器名称
        private String m_serverName;
        // 服务器Ip
        private String m_serverIp;
        // 服务器域名
        private String m_serverDomain;
        // 区服状态
        private ServerState m_serverState;

        private int m_displayServerId;
    }
}
