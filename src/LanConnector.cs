/*
 * Wraps the remote IConnection and IConfig objects of a server at a given host address, reached
 * through .NET Remoting over HTTP. The constructor records itself in the static singelton and
 * connects. Login then stores the returned session id, which most later calls pass to the server,
 * while the playlist group getter and setter and GetPlaylistGroups send none. Restart rebuilds the
 * proxy and logs in again with the credentials saved by the last Login, or with empty strings if
 * Login never ran.
 */
using System;
using System.Windows.Forms;


using connector;
using System.IO;
using System.Runtime.Remoting;

namespace client
{
	/// <summary>
	/// Klasa odpowiedzialna za wszystkie wywołania rpc
	/// </summary>
	public class LanConnector
	{
		public static int BUFFER_SIZE=4096;
		
		public static LanConnector singelton=null;
		
		string login="";
		string password="";
		IConnection conn;
		string address;
		public string sessid="";
			
		public LanConnector(string address)
		{
			LanConnector.singelton=this;
			this.address=address;
		    // Activator.GetObject only builds a proxy and does not contact the server; the Ping
		    // after it is the first real call, so an unreachable address fails here in the
		    // constructor.
		    conn=(IConnection)Activator.GetObject(
		       typeof(IConnection),"http://"+address+"/conn");
		    conn.Ping();
		}
		
		public IConfig GetConfig(){
		    return (IConfig)Activator.GetObject(
		       typeof(IConfig),"http://"+address+"/config");
		}
		
		public void Restart(){
		    conn=(IConnection)Activator.GetObject(
		       typeof(IConnection),"http://"+address+"/conn");
			sessid=conn.Login(login,password);
		    conn.Ping();
		}
		
		public bool Login(String login, String password){
			this.login=login;
			this.password=password;
			sessid=conn.Login(login,password);
			// Login counts as failed when the server returns an empty session id.
			return sessid!="";
		}
		
		public String GetSessionID(){
			return sessid;
		}
		
		public bool SendFile(Stream fileStream,String name){
			// Blocks until the upload finishes or is aborted, since Transfer shows a modal
			// progress dialog before returning.
			TransferingFileObject fileObj=new TransferingFileObject(this,conn,fileStream,name);
			return fileObj.Transfer();
		}
		
		public void SendDedication(String utwor, String dla, String od, String txt) {
			conn.SendDedication(sessid,utwor,dla,od,txt);
		}
		
		public String[] GetLoadedUtwors(){
			return conn.GetLoadedUtwors(sessid);
		}
		
		public UtworFileInfo[] GetUtwors(){
			return conn.GetUtwors(sessid);
		}
				
		public bool UsunUtwor(String utwor){
			return conn.UsunUtwor(sessid,utwor);
		}
		
		public bool Pause(){
			return conn.GetPause(sessid);
		}
		
		public void Pause(bool b){
			conn.SetPause(sessid,b);
		}
		
		public void Command(String command){
			conn.SendCommand(sessid,command);
		}
		
		public bool Ping(){
			return conn.Ping();
		}
		
		public String GetNowPlayingFileName(){
			return conn.GetNowPlayingFileName(sessid);
		}
		
		public int GetNowPlayingPercentPosition(){
			return conn.GetNowPlayingPercentPosition(sessid);
		}

		public void SetPlaylistGroup(string s){
			conn.SetPlaylistGroup(s);
		}

		public string GetPlaylistGroup(){
			return conn.GetPlaylistGroup();
		}
		
		public string[] GetPlaylistGroups(){
			return conn.GetPlaylistGroups();
		}
		
		public bool AddUtworToPlaylistGroup(String group,String name){
			return conn.AddUtworToPlaylistGroup(sessid,group,name);
		}
		
		public bool DeleteUtworFromPlaylistGroup(String group,String name){
			return conn.DeleteUtworFromPlaylistGroup(sessid,group,name);
		}
	
		public String [] GetAvailbleToAdd(string group){
			return conn.GetAvailbleToAdd(sessid,group);
		}
		
		public UtworFileInfo[] GetUtwors(string group){
			return conn.GetUtwors(sessid,group);
		}
		
	}
}
