/*
 * One country history entry built from a LogCountryHistory packet. Title and Desc look up the
 * template row for the operation type on every access. Desc formats the template with the time
 * turned into a DateTime by ServerTimerTool.UtcToDateTime as {0}, the nickname as {1} and param2
 * as {2}.
 */
using CysaVel.PB;
using System;
namespace CysaVel
{
    public class CountryHistoryLog
    {
        private DictCountryOperationTemplateEnum m_doType;
        private long m_time;
        private string m_nickName;
        private string m_param;

        public string Title
        {
            get { 
                return Model.titleWords;
            }
        }

        public string Desc
        {
            get { 
                string template = Model.stringFormat;
                DateTime time = ServerTimerTool.UtcToDateTime(m_time);
                string desc = string.Format(template, time, m_nickName, m_param);
                return desc;
            }
        }

        public DictCountryOperationTemplate.Model Model
        {
            get {
                return DictDataManager.Instance.dictCountryOperationTemplate.GetModel((int)m_doType);
            }
        }


        public void InitData(CysaVel.PB.LogCountryHistory logHistory)
        {
            m_doType = (DictCountryOperationTemplateEnum)logHistory.doType;
            m_time = logHistory.time;
            m_nickName = logHistory.nickname;
            m_param = logHistory.param2;
        }
    }
}
