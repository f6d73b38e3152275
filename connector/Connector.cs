/*
 * Declares the remoting contract shared by client and server. IConnection covers login, songs,
 * playlist groups, playback, dedications and file upload, and most of its calls take a session id
 * string as their first argument. IConfig reads and saves the mode, and UtworFileInfo carries a
 * song's name and byte size between the two sides.
 */
using System;

namespace connector
{
	/// <summary>
	/// Wywołania serwera radia, publikowane pod http://ADRES/conn
	/// </summary>
	public interface IConnection
	{
		bool Ping();
		string Login(string login, string password);
		void SendDedication(string sessid, string utwor, string dla, string od, string txt);
		string[] GetLoadedUtwors(string sessid);
		UtworFileInfo[] GetUtwors(string sessid);
		UtworFileInfo[] GetUtwors(string sessid, string group);
		bool UsunUtwor(string sessid, string utwor);
		bool GetPause(string sessid);
		void SetPause(string sessid, bool pause);
		void SendCommand(string sessid, string command);
		string GetNowPlayingFileName(string sessid);
		int GetNowPlayingPercentPosition(string sessid);
		void SetPlaylistGroup(string group);
		string GetPlaylistGroup();
		string[] GetPlaylistGroups();
		bool AddUtworToPlaylistGroup(string sessid, string group, string name);
		bool DeleteUtworFromPlaylistGroup(string sessid, string group, string name);
		string[] GetAvailbleToAdd(string sessid, string group);
		int StartTransferingFile(string sessid, string name, long length);
		void KeepTransferingFile(string sessid, string name, byte[] buf, int count);
		void EndTransferingFile(string sessid, string name);
	}

	/// <summary>
	/// Ustawienia trybu, publikowane pod http://ADRES/config
	/// </summary>
	public interface IConfig
	{
		string GetTrybString();
		string[] GetTrybyString();
		void SetTrybString(string tryb);
		void Save();
	}

	/// <summary>
	/// Marked serializable so remoting copies instances to the caller by value instead of handing
	/// out a proxy.
	/// </summary>
	[Serializable]
	public class UtworFileInfo
	{
		public string name;
		public long size;

		public UtworFileInfo(string name, long size)
		{
			this.name=name;
			this.size=size;
		}

		/// <summary>
		/// List boxes display items through ToString, so MainForm's song list shows the name, and
		/// its Text gives back the name that is sent to the server.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}
}
