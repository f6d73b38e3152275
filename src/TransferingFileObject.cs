/*
 * Uploads one stream to the server in fixed-size chunks while a modal progress form is shown.
 * Transfer opens the upload, starts KeepTransfering on a background thread, shows
 * TransferingFileForm, then waits for the thread. Abort clears active to stop the loop. State
 * reports the bytes sent so far, or -1 once the stream is closed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using connector;
using System.IO;
using System.Runtime.Remoting;

namespace client{
	public class TransferingFileObject{
		String name;
		Stream stream;
		long length;
		long transfered;
		LanConnector connector;
		IConnection conn;
		String sessid;
		bool active=true;

		private delegate void StartTransfering();
		
		public TransferingFileObject(LanConnector connector,IConnection conn,Stream fileStream,String name){
			this.stream=fileStream;
			this.name=name;
			this.length=fileStream.Length;
			this.connector=connector;
			this.conn=conn;
			sessid=connector.GetSessionID();
		}

		public bool Transfer(){
			int ret=conn.StartTransferingFile(sessid,name,length);
			// A negative result from the server refuses the upload before any data is sent.
			if(ret<0){
				Console.WriteLine("Blad:"+ret);
				stream.Close();
				return false;
			}

			StartTransfering st= new StartTransfering(this.KeepTransfering);
			IAsyncResult ar=st.BeginInvoke(null,null);
			
			new TransferingFileForm(this).ShowDialog();
			try{
				// EndInvoke waits for the background loop and rethrows any exception it raised.
				st.EndInvoke(ar);
			}catch(Exception e){
				Console.WriteLine("Blad:"+e.Message);
				return false;
			}
			return active;

		}

		static int BUFFER_SIZE=4096;

		private void KeepTransfering(){
				Console.WriteLine("Trwa wysylanie");
				
				byte[] buf=new byte[BUFFER_SIZE];
				int pakage;
				try{
				// Sends only the bytes actually read, so a 10000-byte file goes as 4096, 4096 and
				// 1808.
				while(active && (pakage=stream.Read(buf,0,BUFFER_SIZE))!=0){
					conn.KeepTransferingFile(sessid,name,buf,pakage);
					transfered+=pakage;
				}

				conn.EndTransferingFile(sessid,name);
			
				Console.WriteLine("Koniec wysylania");
				}finally{
				stream.Close();
				transfered=-1;
				}
		}

		public long Size(){ return length;}
		public long State(){ return transfered;}
		public String Name(){ return this.name;}
		public void Abort(){
			active=false;
		}
	}
}
