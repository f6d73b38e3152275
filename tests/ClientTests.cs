/*
 * Integration tests that start the stub server in-process once, on a free loopback port with login
 * admin, password haslo and groups poranek, popoludnie and wieczor. They then drive LanConnector
 * against it over HTTP remoting. Results are checked both through the client and directly in the
 * server's utwory dictionary. All tests share that one server, so each test uses its own song
 * names.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using client;
using connector;
using Xunit;

public class ClientTests
{
	static string adres;
	static server.Polaczenie serwer;

	static ClientTests()
	{
		// Port 0 makes the system pick a free port, and the listener is stopped at once so the
		// server's channel can bind that port.
		TcpListener l=new TcpListener(IPAddress.Loopback,0);
		l.Start();
		int port=((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		// Arguments follow the order PORT LOGIN HASLO GRUPA..., and the first group, poranek,
		// starts as the active one.
		serwer=server.Program.Start(new string[]{port.ToString(),"admin","haslo","poranek","popoludnie","wieczor"});
		adres="localhost:"+port;
	}

	static LanConnector Zaloguj()
	{
		LanConnector lc=new LanConnector(adres);
		Assert.True(lc.Login("admin","haslo"));
		return lc;
	}

	[Fact]
	public void LoginAndRestart()
	{
		Assert.False(new LanConnector(adres).Login("admin","zle"));
		LanConnector lc=Zaloguj();
		string sessid=lc.GetSessionID();
		lc.Restart();
		Assert.NotEqual(sessid,lc.GetSessionID());
		Assert.NotEqual("",lc.GetSessionID());
	}

	[Fact]
	public void SendFile()
	{
		byte[] dane=new byte[10000];
		new Random(1).NextBytes(dane);
		Assert.True(Zaloguj().SendFile(new MemoryStream(dane),"wyslany.mp3"));
		Assert.Equal(dane,serwer.utwory["wyslany.mp3"]);
		Assert.Contains(Zaloguj().GetUtwors(),u => u.name=="wyslany.mp3" && u.size==dane.Length);

		// A connector that never logged in must not get its file stored; the return value of this
		// call is not checked.
		new LanConnector(adres).SendFile(new MemoryStream(dane),"odrzucony.mp3");
		Assert.False(serwer.utwory.ContainsKey("odrzucony.mp3"));
		// A write-only stream fails when read, and SendFile must report false rather than throw.
		Assert.False(Zaloguj().SendFile(new FileStream(Path.GetTempFileName(),FileMode.Open,FileAccess.Write),"blad.mp3"));
	}

	[Fact]
	public void Groups()
	{
		LanConnector lc=Zaloguj();
		serwer.utwory["g1"]=new byte[1];
		serwer.utwory["g2"]=new byte[1];
		Assert.True(lc.AddUtworToPlaylistGroup("popoludnie","g1"));
		// Adding a name that is already in the group, or one the server does not have, gives
		// false.
		Assert.False(lc.AddUtworToPlaylistGroup("popoludnie","g1"));
		Assert.False(lc.AddUtworToPlaylistGroup("popoludnie","brak"));
		Assert.Equal("g1",lc.GetUtwors("popoludnie")[0].name);
		Assert.Contains("g2",lc.GetAvailbleToAdd("popoludnie"));
		Assert.DoesNotContain("g1",lc.GetAvailbleToAdd("popoludnie"));
		Assert.True(lc.DeleteUtworFromPlaylistGroup("popoludnie","g1"));
		Assert.False(lc.DeleteUtworFromPlaylistGroup("popoludnie","g1"));
		lc.SetPlaylistGroup("popoludnie");
		Assert.Equal("popoludnie",lc.GetPlaylistGroup());
	}

	[Fact]
	public void UsunUtwor()
	{
		LanConnector lc=Zaloguj();
		serwer.utwory["u"]=new byte[1];
		lc.AddUtworToPlaylistGroup("poranek","u");
		Assert.True(lc.UsunUtwor("u"));
		Assert.False(lc.UsunUtwor("u"));
		Assert.Empty(lc.GetUtwors("poranek"));
	}

	[Fact]
	public void Player()
	{
		LanConnector lc=Zaloguj();
		serwer.utwory["p1"]=new byte[1];
		serwer.utwory["p2"]=new byte[1];
		lc.AddUtworToPlaylistGroup("wieczor","p1");
		lc.AddUtworToPlaylistGroup("wieczor","p2");
		lc.SetPlaylistGroup("wieczor");
		Assert.Equal(new string[]{"p1","p2"},lc.GetLoadedUtwors());
		Assert.Equal("p1",lc.GetNowPlayingFileName());
		// The next command moves to the following song of the active group.
		lc.Command("next");
		Assert.Equal("p2",lc.GetNowPlayingFileName());
		lc.Pause(true);
		Assert.True(lc.Pause());
		lc.Pause(false);
		Assert.False(lc.Pause());
	}

	[Fact]
	public void Dedication()
	{
		// Console output is captured because the stub prints dedications instead of returning
		// them, and it is restored before the assertion.
		TextWriter stary=Console.Out;
		StringWriter w=new StringWriter();
		Console.SetOut(w);
		Zaloguj().SendDedication("u","Ani","Tomka","Sto lat");
		Console.SetOut(stary);
		Assert.Contains("Sto lat",w.ToString());
	}

	[Fact]
	public void Tryby()
	{
		IConfig ic=Zaloguj().GetConfig();
		Configuration c=new Configuration(ic);
		// The stub's Save applies only what SetTrybString last set, so the server mode is checked
		// both before and after trybString is changed.
		c.tryb=1;
		c.Save();
		Assert.Equal("dlugaPrzerwa",ic.GetTrybString());
		c.Load();
		Assert.Equal(2,c.tryb);
		c.tryb=1;
		c.Save();
		c.Load();
		Assert.Equal(1,c.tryb);
		c.tryb=2;
		c.trybString="wszystkiePrzerwy";
		c.Save();
		Assert.Equal("wszystkiePrzerwy",ic.GetTrybString());
	}
}
