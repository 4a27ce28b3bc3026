/*
 * Builds the rows of one fight log as a list of cells cloned from a template cell and added under
 * a table. Init reads the log strings from the given info and then uses one of two modes. In part
 * mode a coroutine adds one row at a time, waits TIME_INTERVAL seconds between rows, and calls the
 * optional refresh callback after each row. In full mode every row is added at once and the table
 * is repositioned a single time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CysaVel.UI
{
	public class UIZhengBaLogCell : MonoBehaviour
	{
		public UILogCell m_logCell;
		public UITable m_table;

		public float TIME_INTERVAL = 1.0f;

		private List<string> m_logList = new List<string>();

		private Coroutine m_myCoroutine = null;
		private Void_Void m_refreshCallback = null;

		/// <summary>
		/// A null info returns at once, which leaves the previous list and callback in place. The
		/// refreshCallback is called only in part mode.
		/// </summary>
		public void Init( ChampionsFightLogInfo info, bool part = false, Void_Void refreshCallback = null )
		{
			if( null == info )
			{
				return;
			}

			this.m_logList = info.LogList;

			m_refreshCallback = refreshCallback;

			if( true == part )
			{
				InitPartLogCell();
			}
			else
			{
				InitLogCell();
			}
		}

		private void InitPartLogCell()
		{
			// Any reveal that is still running is stopped first. Without this, two coroutines
			// would append rows into the same table at once.
			if( null != m_myCoroutine )
			{
				this.StopCoroutine( m_myCoroutine );
				m_myCoroutine = null;
			}

			m_myCoroutine = this.StartCoroutine( ShowPartLogCell() );
		}

		/// <summary>
		/// The wait happens only after a row is actually created. If CreatObj returns null, the
		/// next string is handled at once with no delay.
		/// </summary>
		private IEnumerator ShowPartLogCell()
		{
			if( null != m_logList && m_logList.Count >= 0 )
			{
				foreach( string logStr in m_logList )
				{
					// Each row is a clone of the m_logCell template. It is reset to zero position,
					// identity rotation and unit scale before it is parented under the table.
					GameObject obj = UITools.CreatObj( this.m_logCell.gameObject );

					if( null != obj )
					{
						obj.transform.localPosition = Vector3.zero;
						obj.transform.localRotation = Quaternion.identity;
						obj.transform.localScale    = Vector3.one;
						
						UILogCell cell = obj.GetComponent<UILogCell>();
						cell.SetLogMsg( logStr );
						
						obj.SetActive( true );
						
						UITools.AddChild( obj, this.m_table.gameObject );
						UITools.UpdateDepeth( this.m_table.gameObject );
						// The table is repositioned after each row so that the new row is laid out
						// before the owner's callback measures the content.
						m_table.Reposition();

                        m_table.repositionNow = true;

						if(m_refreshCallback != null)
						{
							m_refreshCallback();
						}

						yield return new WaitForSeconds( TIME_INTERVAL );
					}
				}
			}
		}

		/// <summary>
		/// Adds every row in one pass, with no coroutine and no callback. Because Count is never
		/// negative, the placeholder branch below runs only when the log list is null.
		/// </summary>
		private void InitLogCell()
		{
			if( null != m_logList && m_logList.Count >= 0 )
			{
				foreach( string logStr in m_logList )
				{
					GameObject obj = UITools.CreatObj( this.m_logCell.gameObject );
					
					if( null != obj )
					{
						obj.transform.localPosition = Vector3.zero;
						obj.transform.localRotation = Quaternion.identity;
						obj.transform.localScale    = Vector3.one;

						UILogCell cell = obj.GetComponent<UILogCell>();
						cell.SetLogMsg( logStr );
						
						obj.SetActive( true );
						
						UITools.AddChild( obj, this.m_table.gameObject );
						UITools.UpdateDepeth( this.m_table.gameObject );
					}
				}
			}
			else
			{
				// A single row shows the localized "noZhanbao" text in place of log lines.
				GameObject obj = UITools.CreatObj( this.m_logCell.gameObject );
				
				if( null != obj )
				{
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localRotation = Quaternion.identity;
					obj.transform.localScale    = Vector3.one;
					
					UILogCell cell = obj.GetComponent<UILogCell>();
                    cell.SetLogMsg( LanguageManager.Instance.GetText("zhengba","noZhanbao") );
					
					obj.SetActive( true );
					
					UITools.AddChild( obj, this.m_table.gameObject );
					UITools.UpdateDepeth( this.m_table.gameObject );
				}
			}

			// The table is repositioned once, after all rows have been added.
			m_table.Reposition();
            m_table.repositionNow = true;
		}
	}
}
