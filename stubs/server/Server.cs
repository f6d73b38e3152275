// Stand-in for the school radio server, which can't be had. It keeps songs, playlist groups,
// sessions and the mode in memory, plays nothing (no player is driven) and prints dedications,
// commands and the saved mode on its console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Threading;
using connector;

namespace server
{
	public class Polaczenie : MarshalByRefObject, IConnection
	{
		string login, password, aktywna;
		List<string> sesje=new List<string>();
		public Dictionary<string,byte[]> utwory=new Dictionary<string,byte[]>();
		Dictionary<string,List<string>> grupy=new Dictionary<string,List<string>>();
		Dictionary<string,MemoryStream> wysylane=new Dictionary<string,MemoryStream>();
		int grany;
		DateTime start=DateTime.Now;
		bool pauza;

		public Polaczenie(string login, string password, string[] nazwyGrup)
		{
			this.login=login;
			this.password=password;
			foreach(string g in nazwyGrup)
				grupy[g]=new List<string>();
			aktywna=nazwyGrup[0];
		}
		public override object InitializeLifetimeService(){ return null; }

		public bool Ping(){ return true; }
		public string Login(string login, string password){
			lock(this){
				if(login!=this.login || password!=this.password)
					return "";
				string id=Guid.NewGuid().ToString();
				sesje.Add(id);
				return id;
			}
		}
		public void SendDedication(string sessid, string utwor, string dla, string od, string txt){
			Console.WriteLine("Dedykacja: "+utwor+" dla: "+dla+" od: "+od+": "+txt);
		}
		public string[] GetLoadedUtwors(string sessid){
			lock(this){ return grupy[aktywna].ToArray(); }
		}
		UtworFileInfo[] Info(ICollection<string> nazwy){
			List<UtworFileInfo> l=new List<UtworFileInfo>();
			foreach(string n in nazwy)
				l.Add(new UtworFileInfo(n,utwory[n].Length));
			return l.ToArray();
		}
		public UtworFileInfo[] GetUtwors(string sessid){
			lock(this){ return Info(utwory.Keys); }
		}
		public UtworFileInfo[] GetUtwors(string sessid, string group){
			lock(this){ return Info(grupy[group]); }
		}
		public bool UsunUtwor(string sessid, string utwor){
			lock(this){
				foreach(List<string> g in grupy.Values)
					g.Remove(utwor);
				return utwory.Remove(utwor);
			}
		}
		public bool GetPause(string sessid){ return pauza; }
		public void SetPause(string sessid, bool pause){ pauza=pause; }
		public void SendCommand(string sessid, string command){
			lock(this){
				if(command=="next"){
					grany++;
					start=DateTime.Now;
				}else
					Console.WriteLine("Polecenie: "+command);
			}
		}
		public string GetNowPlayingFileName(string sessid){
			lock(this){
				List<string> l=grupy[aktywna];
				return l.Count==0 ? "" : l[grany%l.Count];
			}
		}
		public int GetNowPlayingPercentPosition(string sessid){
			lock(this){
				string n=GetNowPlayingFileName(sessid);
				if(n=="")
					return 0;
				double p=(DateTime.Now-start).TotalSeconds*16000*100/Math.Max(utwory[n].Length,1);
				return (int)Math.Min(p,100);
			}
		}
		public void SetPlaylistGroup(string group){
			lock(this){
				if(grupy.ContainsKey(group)){
					aktywna=group;
					grany=0;
					start=DateTime.Now;
				}
			}
		}
		public string GetPlaylistGroup(){ return aktywna; }
		public string[] GetPlaylistGroups(){
			lock(this){ return new List<string>(grupy.Keys).ToArray(); }
		}
		public bool AddUtworToPlaylistGroup(string sessid, string group, string name){
			lock(this){
				if(!utwory.ContainsKey(name) || grupy[group].Contains(name))
					return false;
				grupy[group].Add(name);
				return true;
			}
		}
		public bool DeleteUtworFromPlaylistGroup(string sessid, string group, string name){
			lock(this){ return grupy[group].Remove(name); }
		}
		public string[] GetAvailbleToAdd(string sessid, string group){
			lock(this){
				List<string> l=new List<string>();
				foreach(string n in utwory.Keys)
					if(!grupy[group].Contains(n))
						l.Add(n);
				return l.ToArray();
			}
		}
		public int StartTransferingFile(string sessid, string name, long length){
			lock(this){
				if(!sesje.Contains(sessid))
					return -1;
				wysylane[sessid+"/"+name]=new MemoryStream();
				return 0;
			}
		}
		public void KeepTransferingFile(string sessid, string name, byte[] buf, int count){
			lock(this){ wysylane[sessid+"/"+name].Write(buf,0,count); }
		}
		public void EndTransferingFile(string sessid, string name){
			lock(this){
				utwory[name]=wysylane[sessid+"/"+name].ToArray();
				wysylane.Remove(sessid+"/"+name);
			}
		}
	}

	public class Konfiguracja : MarshalByRefObject, IConfig
	{
		string tryb="dlugaPrzerwa", nowy="dlugaPrzerwa";
		public override object InitializeLifetimeService(){ return null; }

		public string GetTrybString(){ return tryb; }
		public string[] GetTrybyString(){ return new string[]{"dlugaPrzerwa","wszystkiePrzerwy"}; }
		public void SetTrybString(string tryb){ nowy=tryb; }
		public void Save(){
			tryb=nowy;
			Console.WriteLine("Tryb: "+tryb);
		}
	}

	public static class Program
	{
		/// <summary>
		/// Argumenty: PORT LOGIN HASLO GRUPA...
		/// </summary>
		public static Polaczenie Start(string[] args)
		{
			ChannelServices.RegisterChannel(new HttpChannel(int.Parse(args[0])),false);
			string[] nazwyGrup=new string[args.Length-3];
			Array.Copy(args,3,nazwyGrup,0,nazwyGrup.Length);
			Polaczenie conn=new Polaczenie(args[1],args[2],nazwyGrup);
			RemotingServices.Marshal(conn,"conn");
			RemotingServices.Marshal(new Konfiguracja(),"config");
			return conn;
		}

		static void Main(string[] args)
		{
			Start(args);
			Console.WriteLine("Serwer gotowy na porcie "+args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
