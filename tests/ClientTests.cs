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
		TcpListener l=new TcpListener(IPAddress.Loopback,0);
		l.Start();
		int port=((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		serwer=server.Program.Start(new string[]{port.ToString(),"admin","haslo","poranek","popoludnie"});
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
		Zaloguj().SendFile(new MemoryStream(dane),"wyslany.mp3");
		Assert.Equal(dane,serwer.utwory["wyslany.mp3"]);
		Assert.Contains(Zaloguj().GetUtwors(),u => u.name=="wyslany.mp3" && u.size==10000);

		new LanConnector(adres).SendFile(new MemoryStream(dane),"odrzucony.mp3");
		Assert.False(serwer.utwory.ContainsKey("odrzucony.mp3"));
	}
}
