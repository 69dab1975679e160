/*
 * Loads asset bundles and local files for a Unity view, and downloads bundles to local storage. A
 * bundle is read from the persistent resource folder, or from streaming assets when it is not
 * there. At most one loaded bundle is cached by name, and textures, audio clips and text are taken
 * from it. The class also saves and loads PNG images, deletes files by age, and records
 * per-chapter download dates in the settings database so old bundles can be pruned. A download
 * starts in F_StartDownLoadResPack, which opens a .tmp file and starts DownResToLocal; Update
 * aborts it if progress stalls, and on success the tmp file is renamed and a DownLoadComplete
 * event is sent.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Net;

public class ResHelper : ViewBase {
	/// <summary>
	/// Bundles loaded by F_LoadResPack, keyed by the caller's name; a real load clears it first, so
	/// it holds at most one entry.
	/// </summary>
	private Dictionary<string,AssetBundle> m_ResPack = new Dictionary<string,AssetBundle>();
	
	public int IconDownLoadMax = 10;
	
	public int IconDownLoadNum = 0;
	
	/// <summary>
	/// Seconds since the last stall check; compared against m_timeDownLoadRes, so progress is
	/// checked every 60 seconds.
	/// </summary>
	private float m_timeDownLoadResGo = 0f;
	//下载资源感应时间
	private float m_timeDownLoadRes = 60f;
	
	private List<string> m_HasMissionResName;
	
	/// <summary>
	/// WWW progress (0 to 1) recorded at the previous stall check, used as the baseline for the
	/// next one.
	/// </summary>
	private float readCountAll = 0f;
	
	/// <summary>
	/// Always m_DownFilePath plus ".tmp"; data is written here and the file is moved to
	/// m_DownFilePath only after a successful download.
	/// </summary>
	private string m_DownFileTmpPath = string.Empty;
	
	private string m_DownFilePath = string.Empty;
	
	private string m_DownUrl = string.Empty;
	
	public string V_DownLoadName = string.Empty;
	
	/// <summary>
	/// Overwritten by DownLoadingFun with the ContentLength of the FTP size query, in bytes.
	/// </summary>
	public long V_DownFileSize = 10000000;
	
	private FileStream m_DownLoadFileStream;
	
	private string m_FtpUserName = "<FTP_USER>";
	
	private string m_FtpPassWord = "<FTP_PASSWORD>";
	
	private FtpWebRequest m_FtpDownRequest = null;
	
	private FtpWebResponse response;
	
	private Stream ftpStream;
	
	/// <summary>
	/// Receives "0" when a download fails or times out; success is announced through the
	/// DownLoadComplete event, not this callback.
	/// </summary>
	public NetManager.RequestCallbackStringTable DownFinsh_CallBack;
	
	/// <summary>
	/// True while a download runs. It blocks new downloads, enables the Update watchdog, and is
	/// checked on error paths so an already aborted download is not reported twice.
	/// </summary>
	public bool V_IsDownFile = false;
	
	/// <summary>
	/// Bytes written so far by DownLoadingFun, also sent as the FTP ContentOffset; reset to 0
	/// whenever a download starts.
	/// </summary>
	public long V_FinshFileSize = 0;
	
	public bool m_IfDownLoadNExtLevel = false;
	
	public WWW downRes;
	
	//资源下载程序
	void Start () {
		safeUseDB();
		//先读取资源列表信息
		InitHasMissionResInfo();
	}
	
	//下载资源没响应感应
	void Update () {
		if(V_IsDownFile){
			m_timeDownLoadResGo += Time.deltaTime;
			// Example: if progress was 0.42 at the last check and is still 0.42 sixty seconds
			// later, the difference is below 0.0001. The download is then aborted: the stream is
			// closed, the callback gets "0", and the coroutine is stopped.
			if(m_timeDownLoadResGo > m_timeDownLoadRes){
				m_timeDownLoadResGo = 0f;
				if((downRes.progress - readCountAll) < 0.0001f){
					//判定为超时
					readCountAll = 0;
					V_IsDownFile = false;
					m_DownLoadFileStream.Close();
					downRes = null;
					Debuger.Log("下载过程Abort");
					if(DownFinsh_CallBack != null){
						DownFinsh_CallBack("0");
					}
					// StopCoroutine with a string only stops coroutines started with the string
					// overload, which is why F_StartDownLoadResPack starts DownResToLocal by name.
					StopCoroutine("DownResToLocal");
				}
				else{
				// Progress moved, so it becomes the baseline for the next 60-second window.
				readCountAll = downRes.progress;
				}
				
			}
		}
	}
	
	/// <summary>
	/// 加载资源包
    /// 在加载资源之前要先调用检测本地资源是否存在
	/// <summary>
	public void F_LoadResPack(string name, string path, GameObject callBackObj = null, string BackFun = "LoadFinsh", bool isTestExits = true)
	{
        // An already cached pack is reported as "1" at once and not reloaded. Callers receive "1"
        // for success and "-1" for failure through SendMessage; a null callBackObj gets no report.
        if(m_ResPack.ContainsKey(name))
        {
            if(callBackObj != null)
                callBackObj.SendMessage(BackFun,"1");
            return ;
        }
        StartCoroutine(GetTextureInResPack(name,path,callBackObj,BackFun,isTestExits));
	}
	
	//加载指定图片
	private IEnumerator GetTextureInResPack(string packName, string path, GameObject callBackObj, string BackFun, bool isTestExits)
	{
        bool IfStream = false;
        string AllPath = Path.Combine(Application.persistentDataPath, path);
        string AllPathFile = string.Empty;
        //如果Res不存在数据
        if(!F_IsExitsFileInRes(path))
        {
            IfStream = true;
            AllPath = Path.Combine(Application.streamingAssetsPath, path);
            AllPathFile = AllPath;
        }
        else
        {
            AllPathFile = "file://" + AllPath;
            // In test mode a file found in the resource folder counts as success without being
            // loaded.
            if(isTestExits)
            {
                if(callBackObj != null)
                    callBackObj.SendMessage(BackFun,"1");
                yield break;
            }
        }
        Debuger.Log("加载资源包路径为："+AllPathFile);
	    WWW bundle = new WWW(AllPathFile);
		yield return bundle;
		if(bundle.assetBundle != null )
		{
            // In test mode the bundle is loaded only to prove it is readable, then fully unloaded
            // together with its loaded objects.
            if(isTestExits)
            {
                bundle.assetBundle.Unload(true);
                if(callBackObj != null)
                    callBackObj.SendMessage(BackFun,"1");
            }
            else
            {
    		    // Every cached bundle is unloaded before this one is added, so loading a pack
    		    // replaces the previous one.
    		    F_CleanAllLoadResPack();
                if(!m_ResPack.ContainsKey(packName))
                {
                    AssetBundle res = bundle.assetBundle;
                    m_ResPack.Add(packName,res);
                }
                if(callBackObj != null)
                    callBackObj.SendMessage(BackFun,"1");
            }
		}
        else
        {
            Debuger.LogError("加载资源包" + packName + "失败，失败原因为：" + bundle.error + "包路径为：" + AllPathFile);
            if(callBackObj != null)
                callBackObj.SendMessage(BackFun,"-1");
        }
	}
	
	//判定资源包是否加载进来
	public bool F_IsLoadResPack(string name)
	{
        if(m_ResPack.ContainsKey(name))
            return true;
        return false;
	}
	
	//判定资源包是否存在
	public bool F_IsExitsResPackFile(string packName)
	{
		string path = "ms/"+packName+".assetbundle";
		return F_IsExitsFileInRes(path);
	}
	
	/// <summary>
	/// The asset must be a Texture2D for the cast to work. A missing pack or missing asset gives
	/// null, which is logged and returned.
	/// </summary>
	public Texture2D F_GetTextureInResPack(string packName, string ResName)
	{
		Texture2D _tex = (Texture2D)getObjFromResPack(packName,ResName);
        if(_tex != null)
            return _tex;
        Debuger.LogError("在资源包："+packName+"中没有找到图片："+ResName);
        return null;
	}
	
	public AudioClip F_GetAudioClipInResPack(string packName, string ResName)
	{
		AudioClip _audio = (AudioClip)getObjFromResPack(packName,ResName);
        if(_audio != null)
            return _audio;
        Debuger.LogError("在资源包："+packName+"中没有找到声效："+ResName);
        return null;
	}
	
	public string F_GetStringInResPack(string packName, string ResName)
	{
		TextAsset _txt = (TextAsset)getObjFromResPack(packName,ResName);
        if(_txt != null)
        {
            string tmp = _txt.text;
            return tmp;
        }           
        Debuger.LogError("在资源包："+packName+"中没有找到配置文件："+ResName);
        return null;
	}
	
	/// <summary>
	/// Returns null when the pack has not been loaded with isTestExits false, or when the bundle
	/// has no asset of that name.
	/// </summary>
	private UnityEngine.Object getObjFromResPack(string packName, string ResName)
	{
		if(m_ResPack.ContainsKey(packName))
        {
            UnityEngine.Object _tmp = m_ResPack[packName].Load(ResName);
            if(_tmp != null)
                return _tmp;
        }
        return null;
	}
	
	//清除所有包内的东西
	public void F_CleanAllLoadResPack()
	{
		// Unload(false) frees the bundle data but keeps objects already loaded from it, so
		// textures handed out earlier stay usable.
		foreach(KeyValuePair<string,AssetBundle> _data in m_ResPack)
        {
            _data.Value.Unload(false);
        }
        m_ResPack.Clear();
	}
	
	/// <summary>
	/// 文件操作等API函数
    /// </summary>
    //判定路径下的文件是否存在，这是一个绝对路径
	public bool F_IsExitsFileInRes(string fileName)
	{
		// fileName is combined with V_ResPath, so callers pass a path relative to that folder.
		string filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,fileName);
		return File.Exists(filePath);
	}
	
	public bool F_IsExitsFileInStream(string fileName)
	{
        string filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_StreamPath,fileName);
        return File.Exists(filePath);
	}
	
	//保存texture体到文件中
	public void F_SaveImgFromTexture(string PathFile, Texture2D Tex){
		// A null texture or empty path does nothing.
		if(Tex != null && !string.IsNullOrEmpty(PathFile)){
			string filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,PathFile);
			
			// The combined path must contain '/'; the folder is everything before the last one and
			// is created when missing.
			string filePathDir = filePath.Substring(0,filePath.LastIndexOf('/'));
			if(!Directory.Exists(filePathDir)){
				Directory.CreateDirectory(filePathDir);
			}
			filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,PathFile);
			// The texture is always encoded as PNG whatever the file extension is, and
			// File.WriteAllBytes overwrites any existing file.
			byte[] bytes = Tex.EncodeToPNG();
			File.WriteAllBytes(filePath ,bytes);
		}
	}
	
	//加载图片文件返回texture2D
	public Texture2D F_LoadImgFromResFile(string PathFile){
		if(!string.IsNullOrEmpty(PathFile)){
			string filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,PathFile);
			
			// 32x32 is only an initial size; LoadImage resizes the texture to the encoded image.
			// Returns null for an empty path or a missing file.
			int texWidth = 32;
			int texHeight = 32;
			if(File.Exists(filePath)){
				
				byte[] bytes = File.ReadAllBytes(filePath);
				
				Texture2D results = new Texture2D(texWidth, texHeight, TextureFormat.ETC2_RGBA8, false);
				
				results.LoadImage((byte[])bytes);
				
				return results;
				
			}
			else{
				return null;
			}
		}
		return null;
		
	}
	
	/// <summary>
	/// Same as F_LoadImgFromResFile, but reads relative to V_StreamPath.
	/// </summary>
	public Texture2D F_LoadImgFromStreamFile(string PathFile){
		if(!string.IsNullOrEmpty(PathFile)){
			string filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_StreamPath,PathFile);
			
			int texWidth = 32;
			int texHeight = 32;
			if(File.Exists(filePath)){
				
				byte[] bytes = File.ReadAllBytes(filePath);
				
				Texture2D results = new Texture2D(texWidth, texHeight, TextureFormat.ETC2_RGBA8, false);
				
				results.LoadImage((byte[])bytes);
				
				return results;
				
			}
			else{
				return null;
			}
		}
		return null;
		
	}
	
	public void F_ChangeResTime(string path){
	}

	//获取日期今天是多少号
	public List<int> F_GetDateTime(){
		// Order is year, month, day; F_DeleteFileNearRes reads the saved list back in this order
		// to build a DateTime.
		List<int> results = new List<int>();
		DateTime ConfigDay = DateTime.Now;
		results.Add(ConfigDay.Year);
		results.Add(ConfigDay.Month);
		results.Add(ConfigDay.Day);
		
		return results;
	}
	
	//----------------删除---------------
	//删除指定目录的文件
	public bool F_DeleteFile(string pathName){
		string filePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,pathName);
		if(File.Exists(filePath)){
			 FileInfo _info = new FileInfo(filePath);
			
			 _info.Delete();
			 return true;
		}
		else{
			return false;
		}
	}
	
	//删除显示目录下的所有文件
	public void F_DelPathAllFile(string path){
		// path is used as given, not combined with V_ResPath, and only top-level files are
		// deleted; subfolders are left alone.
		if(Directory.Exists(path)){
			if(Directory.GetFiles(path).Length>0){
				foreach(string item in Directory.GetFiles(path)){
					File.Delete(item);
				}
			}
		}
	}
	
	//删除指定时间之间的文件
	public void F_DeleteFileNearActive(string path, float DayTime){
		// Age is the time since each file's creation, in fractional days. With DayTime 7, a file
		// 7.5 days old is deleted and one 6.9 days old is kept.
		string DirPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,path);
		if(Directory.Exists(DirPath)){
			if(Directory.GetFiles(DirPath).Length>0){
				foreach(string item in Directory.GetFiles(DirPath)){
					DateTime filechangtime = Directory.GetCreationTime(item);
					if(DateTime.Now.Subtract(filechangtime).TotalDays >= DayTime){
					    File.Delete(item);
					}
				}
			}
		}
	}
	
	//巡检msRes中包是否有写入数据库中
	public void F_CheckResFileNoWrite(){
		// For each chapter whose bundle exists under ms/, today's date is saved only if no date is
		// recorded yet. The age used for pruning therefore counts from when the bundle was first
		// seen.
		string name = string.Empty;
		string path = string.Empty;
		List<int> now = new List<int>();
		int missionId = 0;
		for(int i=0; i<m_ControlMgr.m_DBMgr.m_MissionDB.V_MissionNum; i++){
			name = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(i).name;
			path = "ms/"+name+".assetbundle";
			path = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, path);
			if(File.Exists(path)){
				missionId =m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(i).Id;
				if(m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMissionResKey()!=null){
					if(m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMissionResKey().Contains(missionId)){
						
					}
					else{
						now = F_GetDateTime();
						m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveMissionRes(missionId,now);
					}
				}
				else{
					now = F_GetDateTime();
					m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveMissionRes(missionId, now);
				}
			}
		}
	}
	
	//删除指定的超时资源
	public void F_DeleteFileNearRes(string path, float DayTime){
		// For each recorded chapter id, the saved year, month and day become a midnight DateTime.
		// Example: a date recorded 10 days ago with DayTime 7 gives 10 >= 7, so the bundle is
		// deleted and its record is dropped. A record whose file is gone is also dropped.
		List<int> MissionKeyList = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMissionResKey();
		
		List<int> nowList = new List<int>();
		string name = string.Empty;
		string delPath = string.Empty;
		DateTime lastDt = new DateTime();
		
		if(MissionKeyList!=null){
			foreach(int key in MissionKeyList){
				nowList = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMissionRes(key);
				lastDt = new DateTime(nowList[0],nowList[1],nowList[2]);
				if(m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoById(key) != null){
					name = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoById(key).name;
				}
				delPath = path+"/"+name+".assetbundle";
				delPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, delPath);
				if(File.Exists(delPath)){
					if((DateTime.Now.Subtract(lastDt).TotalDays) >= DayTime){
						File.Delete(delPath);
						m_ControlMgr.m_DBMgr.m_SettingDB.F_DelMissionRes(key);
					}
				}
				else{
					m_ControlMgr.m_DBMgr.m_SettingDB.F_DelMissionRes(key);
				}
			}
		}
	}
	
	//-------------下载------------
	//普通下载
	public void F_DownLoadFile(string url, string PathName, NetManager.RequestCallbackStringTable DownFinsh = null){
		StartCoroutine(DownImgToLocal(url,PathName,DownFinsh));
	}
	
	//ftp下载
	//view从这个函数调用
	public void F_StartDownLoadResPack(string URL, string FileName, string ResName, NetManager.RequestCallbackStringTable DownFinsh = null){
		// Only one download at a time; a call made while one is running is ignored and gets no
		// callback.
		if(V_IsDownFile){
			return;
		}
		m_ControlMgr.m_PhoneHelper.GetTimingTrackLelDownloadStart();
		m_DownFilePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath,FileName);
		m_DownFileTmpPath = m_DownFilePath + ".tmp";
		V_DownLoadName = ResName;
		DownFinsh_CallBack = DownFinsh;
		m_DownUrl = URL;
		V_FinshFileSize = 0;
		// FileName must yield a path containing '/'; the target folder is created when missing.
		string fileDir = m_DownFilePath.Substring(0, m_DownFilePath.LastIndexOf('/'));
		if(!Directory.Exists(fileDir)){
			Directory.CreateDirectory(fileDir);
		}
		Debuger.LogError("下载文件路径为："+m_DownFilePath);
		// Any leftover tmp file from an earlier attempt is discarded, so every download starts
		// from byte 0.
		if(File.Exists(m_DownFileTmpPath)){
			//清除文件
			FileInfo _info = new FileInfo(m_DownFileTmpPath);
			_info.Delete();
			m_DownLoadFileStream = new FileStream(m_DownFileTmpPath,FileMode.Create);	
			V_FinshFileSize = 0;
		}
		else{
			m_DownLoadFileStream = new FileStream(m_DownFileTmpPath,FileMode.Create);
			V_FinshFileSize = 0;
		}
		
		if(!V_IsDownFile){
			// Watchdog counters are reset before the coroutine starts, so the first stall check
			// measures this download only.
			m_timeDownLoadResGo = 0f;
			readCountAll = 0;
			V_IsDownFile = true;
			StartCoroutine("DownResToLocal");
		}
	}
	
	/// <summary>
	/// The callback fires with an empty string only when a texture was saved; errors are not
	/// reported.
	/// </summary>
	private IEnumerator DownImgToLocal(string url,string FilePathName, NetManager.RequestCallbackStringTable DownFinsh){
		WWW web = new WWW(url);
		yield return web;
		if(web.error == null){
			Texture2D newTexture = web.texture;
			if(newTexture != null){
				F_SaveImgFromTexture(FilePathName,newTexture);
				if(DownFinsh != null){
					DownFinsh(string.Empty);
				}
			}
		}
	}
	
	private IEnumerator DownResToLocal(){
		downRes = new WWW(m_DownUrl);
		yield return downRes;
		if(null == downRes.error) //如果下载成功  
		{    
			// The whole body is written in one call once WWW finishes; nothing is streamed to disk
			// during the download.
			m_DownLoadFileStream.Write(downRes.bytes,0,downRes.bytesDownloaded);
			Debuger.LogError("下载完成");
			V_IsDownFile = false;
			m_DownLoadFileStream.Close();
			// File.Move throws if the target file already exists.
			File.Move(m_DownFileTmpPath, m_DownFilePath);
			Debuger.LogError("移动文件完成");
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DownLoadComplete, 1, null);
			Debuger.Log("下载过程Abort");
			downRes = null;
		}   
		else if(V_IsDownFile){
			m_timeDownLoadResGo = 0;
			readCountAll = 0;
			Debuger.Log("下载过程中出错，错误信息为：" + downRes.error);
			V_IsDownFile = false;
			m_DownLoadFileStream.Close();
			downRes = null;
			Debuger.Log("下载过程Abort");
			if(DownFinsh_CallBack != null){
				DownFinsh_CallBack("0");
			}
		}
	}
	
	/// <summary>
	/// Synchronous FTP variant of the download that blocks the caller until the transfer ends. It
	/// first queries the file size, then requests the file from offset V_FinshFileSize. It writes
	/// 2048-byte chunks to the tmp stream and finishes like DownResToLocal. Both failure stages
	/// clear the flag, close the stream and send "0".
	/// </summary>
	private void DownLoadingFun(){
		try{
			Uri uri = new Uri(m_DownUrl);
			FtpWebRequest _sizeRequest = FtpWebRequest.Create(uri) as FtpWebRequest;
			
			_sizeRequest.Method=WebRequestMethods.Ftp.GetFileSize;
			_sizeRequest.Credentials=new NetworkCredential(m_FtpUserName,m_FtpPassWord);
			FtpWebResponse _res = _sizeRequest.GetResponse() as FtpWebResponse;
			V_DownFileSize = _res.ContentLength;
			_res.Close();
			m_FtpDownRequest = FtpWebRequest.Create(uri) as FtpWebRequest;
			m_FtpDownRequest.Method=WebRequestMethods.Ftp.DownloadFile;
			m_FtpDownRequest.ContentOffset = V_FinshFileSize;
			m_FtpDownRequest.UseBinary = true;
			m_FtpDownRequest.Credentials=new NetworkCredential(m_FtpUserName,m_FtpPassWord);
		}
		catch(Exception e){
			if(V_IsDownFile){
				Debuger.LogError("ftp下载错误："+e.Message);
				V_IsDownFile = false;
				m_DownLoadFileStream.Close();
				Debuger.Log("下载过程Abort");
				if(DownFinsh_CallBack != null){
					DownFinsh_CallBack("0");
				}
			}
			return;
		}
		Debuger.Log("获得文件大小为（mb）："+V_DownFileSize);
		try{
			response = m_FtpDownRequest.GetResponse() as FtpWebResponse;
			ftpStream = response.GetResponseStream();

			int readCount;
			int bufferSize=2048;
			byte[] buffer = new byte[bufferSize];
			readCount=ftpStream.Read(buffer,0,bufferSize);
			// Read returns 0 only at end of stream, which ends the loop.
			while (readCount>0){
				m_DownLoadFileStream.Write(buffer,0,readCount);
				V_FinshFileSize += readCount;
				readCount=ftpStream.Read(buffer,0,bufferSize);
			}
		}
		catch(Exception e){
			if(V_IsDownFile){
				Debuger.Log("下载过程中出错，错误信息为：" + e.Message);
				V_IsDownFile = false;
				m_DownLoadFileStream.Close();
				if(ftpStream != null)
					ftpStream.Close();
				if(response != null)
					response.Close();
				Debuger.Log("下载过程Abort");
				if(DownFinsh_CallBack != null){
					DownFinsh_CallBack("0");
				}
			}
			return;
		}
		Debuger.LogError("下载完成");
		V_IsDownFile = false;
		ftpStream.Close();
		m_DownLoadFileStream.Close();
		response.Close();
		File.Move(m_DownFileTmpPath, m_DownFilePath);
		Debuger.LogError("移动文件完成");
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DownLoadComplete, 1, null);
		Debuger.Log("下载过程Abort");
	}
	
	/// <summary>
	/// 初始化资源表的资源文件列表
	/// 
	/// </summary>
	private void InitHasMissionResInfo(){
		// The string stored under id 50010 is split on commas without trimming, so any spaces
		// become part of the names.
		string[] _tmpArray = m_ControlMgr.m_DBMgr.F_GetStrById(50010).Split(',');
		m_HasMissionResName = new List<string>(_tmpArray);
	}
	
	public bool F_IsHasMissionRes(string MissionName){
		if(m_HasMissionResName != null){
			// The match is exact and case-sensitive; before Start runs, the list is null and every
			// name gives false.
			return m_HasMissionResName.Contains(MissionName);
		}
		return false;
	}

}
