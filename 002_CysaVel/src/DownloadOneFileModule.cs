/*
 * Downloads one byte range of a remote file into its own part file and resumes from whatever that
 * part file already holds. DownloadFileOnThread blocks in a retry loop until the range is judged
 * complete or AllowDownload is cleared, so it belongs on a worker thread. Completeness is decided
 * by the CheckModuleComplit callback: 0 means done, 1 means the part is bad and must be refetched,
 * and any other value means retry while keeping the bytes. The response, network stream and file
 * stream are shared fields, and every exit path releases them through CloseStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using System.Threading;


/// <summary>
/// 下载某个文件的模块  可以进行断点续传
/// </summary>
public class DownloadOneFileModule
{
	private int m_mId;
	private string m_filePath;
	private int m_startPos;
	private int m_endPos;

	//用于保存文件
	private string m_savePath;
	private string m_fileName;
	/// <summary>
	/// Both download loops test this flag, so clearing it stops the work after the current read or
	/// retry.
	/// </summary>
	private bool m_allowDownload;//是否允许下载

	//检测文件MD5
	private bool m_checkMd5;

	//一个文件完整下载结束的监听
	public Action OnLoadFinish;

	//是用来验证文件是否是从断点续传结束的
	public Func<DownloadOneFileModule, int> CheckModuleComplit;

	/// <param name="mid">模块Id</param>
	/// <param name="filePath">要下载文件的整体路径</param>
	/// <param name="startPos">下载开始位置</param>
	/// <param name="endPos">下载结束位置</param>
	/// <param name="fileLength">文件长度</param>
	public DownloadOneFileModule(int mid, string filePath, int startPos, int endPos, int fileLength)
	{
		m_mId = mid;
		m_filePath = filePath;
		m_startPos = startPos;
		m_endPos = endPos;
		FileLength = fileLength;
		ReadLength = 0;
		DownloadState = DownloadState.Init;
		AllowDownload = true;
		// Milliseconds, used both as the request timeout and as the read timeout of the response
		// stream.
		TimeOut = 60000;
	}

	public int MId
	{
		get
		{
			return m_mId;
		}
	}
	public string FilePath
	{
		get
		{
			return m_filePath;
		}
	}
	public int StartPos
	{
		get
		{
			return m_startPos;
		}
	}
	public int EndPos
	{
		get
		{
			return m_endPos;
		}
	}
	public string SavePath
	{
		get
		{
			return m_savePath;
		}
		set
		{
			m_savePath = value;
		}
	}
	public string FileName
	{
		get
		{
			return m_fileName;
		}
		set
		{
			m_fileName = value;
		}
	}
	public int ReadLength
	{
		get;
		set;
	}//已读取的文件长度

	/// <summary>
	/// 文件长度
	/// </summary>
	public int FileLength
	{
		get;
		set;
	}

	/// <summary>
	/// 文件的Md5码
	/// </summary>
	public string MD5
	{
		get;
		set;
	}


	/// <summary>
	/// 连接网络超时时间
	/// </summary>
	public int TimeOut
	{
		get;
		set;
	}

	public DownloadState DownloadState
	{
		get;
		set;
	}
	public bool AllowDownload
	{
		get
		{
			return m_allowDownload;
		}

		set
		{
			m_allowDownload = value;
		}
	}
	public bool CheckMd5
	{
		get { return m_checkMd5; }
		set { m_checkMd5 = value; }
	}


	private FileStream outStream = null;
	private WebResponse response = null;
	private Stream stream = null;

	/// <summary>
	/// 工作方法
	/// </summary>
	public void DownloadFileOnThread()
	{
		// The part file is the combined path with MId appended and backslashes turned into
		// slashes. For example, SavePath "C:\d", FileName "a.zip" and MId 3 give "C:/d/a.zip3".
		string saveFilePath = FixUrl(Path.Combine(SavePath, FileName) + MId); ;//保存文件地址
		CloseStream();
		string URL = FilePath + FileName;
		//读数据流
		byte[] bts = new byte[1024 * 1];
		int offset = StartPos;
		while (AllowDownload)
		{
			DownloadState = DownloadState.Ready;//标记为就绪
			offset = StartPos;
			try
			{
				if (File.Exists(saveFilePath))
				{
					FileStream fs1 = File.Open(saveFilePath, FileMode.Open, FileAccess.Read);
					int flength = (int)(fs1.Length);
					// Resume point: with StartPos 1000 and 200 bytes already on disk, the request
					// starts at byte 1200.
					offset = flength + StartPos;//设置下载开始位置
					ReadLength = flength;
					fs1.Close();
					fs1.Dispose();

					//判断文件是否下载完成了
					if (CheckModuleComplit != null)
					{
						int result = CheckModuleComplit(this);
						if (result == 0)
						{
							DownloadState = DownloadState.Finish;
							if (OnLoadFinish != null)
							{
								OnLoadFinish();
							}

							break;
						}
						else if (result == 1)
						{
							//将缓存文件删除
							File.Delete(saveFilePath);
							ReadLength = 0;
							offset = StartPos;
						}
					}
					else
					{
						//将缓存文件删除
						File.Delete(saveFilePath);
						ReadLength = 0;
						offset = StartPos;
					}
				}

				HttpWebRequest hwr = WebRequest.Create(URL) as HttpWebRequest;//创建网络请求
				// The range is inclusive at both ends, from the resume offset up to EndPos.
				hwr.AddRange(offset, EndPos);

				hwr.Timeout = TimeOut;

				response = hwr.GetResponse();//得到response
				outStream = new FileStream(saveFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);//文件存储流
				stream = response.GetResponseStream();//得到response响应流

				//流位置初始
				stream.ReadTimeout = TimeOut;
				DownloadState = DownloadState.Downloading;
				// Writing starts after the bytes already kept, so new data is appended to the part
				// file.
				outStream.Position = ReadLength;
				while (AllowDownload)
				{
					int size = stream.Read(bts, 0, bts.Length);
					// ReadLength counts the bytes in the part file, so reading stops at end of
					// stream or once FileLength is reached.
					if (size <= 0 || ReadLength >= FileLength)
					{
						break;
					}
					outStream.Write(bts, 0, size);
					ReadLength += size;
				}
				CloseStream();
			}
			catch (Exception ex)
			{
				// A network or IO failure keeps the partial file, waits three seconds and loops,
				// so the next pass resumes from its length.
				Debug.Log("Thread Error:" + MId + ": " + ex);
				DownloadState = DownloadState.Error;
				CloseStream();

				//出错了要删除下载的文件再重新下载
				ReDownloadFile(false);
				continue;
			}
			if (DownloadState != DownloadState.Error)
			{
				CloseStream();
				//检查是否下载文件完整
				try
				{
					if (File.Exists(saveFilePath))
					{
						if (CheckModuleComplit != null)
						{
							int result = CheckModuleComplit(this);
							if (result == 0)
							{
								CloseStream();
								DownloadState = DownloadState.Finish;
								if (OnLoadFinish != null)
								{
									OnLoadFinish();
								}

								break;
							}
							else if (result == 1)
							{
								CloseStream();
								DownloadState = DownloadState.Error;
								// Result 1 after a full pass deletes the part and restarts it
								// after the pause.
								ReDownloadFile(true);
								continue;
							}
							else
							{
								//网络出错了 重新下载
								CloseStream();
								ReDownloadFile(false);
								continue;
							}
						}
						else
						{
							DownloadState = DownloadState.Finish;
							if (OnLoadFinish != null)
							{
								OnLoadFinish();
							}
							break;
						}

					}
					else
					{
						// The part file is missing, so the loop retries at once without waiting.
						continue;
					}
				}
				catch (Exception ex)
				{
					// A failure while checking the finished part ends the loop for good and leaves
					// the state as Error.
					DownloadState = DownloadState.Error;
					Debug.Log(ex.ToString());
					break;
				}

			}
		}
	}

	/// <summary>
	/// Optionally discards the part file and resets ReadLength, then always blocks the calling
	/// thread for three seconds before the caller retries.
	/// </summary>
	private void ReDownloadFile(bool deletFile = true)
	{
		if (deletFile)
		{
			string saveFilePath = FixUrl(Path.Combine(SavePath, FileName) + MId); //保存文件地址
			//将文件删除
			File.Delete(saveFilePath);
			ReadLength = 0;
		}

		Thread.Sleep(3000);//程序停顿3秒再次下载
	}


	/// <summary>
	/// 关闭流
	/// </summary>
	public void CloseStream()
	{
		// Each field is set to null after it is released, so later calls skip it and the method
		// can run on every exit path.
		if (outStream != null)
		{
			outStream.Flush();
			outStream.Dispose();
			outStream.Close();
			outStream = null;
		}

		if (response != null)
		{
			response.Close();
			response = null;
		}
		if (stream != null)
		{
			stream.Dispose();
			stream.Close();
			stream = null;
		}
	}

	/// <summary>
	/// 修正Url路径
	/// </summary>
	private string FixUrl(string url)
	{
		return url.Replace('\\', '/');
	}

}
