/*
 * Holds the client's tryb settings, read from and written back to an IConfig; Load must run before
 * Save, which does nothing until then.
 */
using System;
using System.Windows.Forms;

using connector;

namespace client{
	public class Configuration{
		bool loaded;
		public int tryb=2;
		public string trybString="dlugaPrzerwa";
		public string[] dostepneTrybyString={"dlugaPrzerwa","wszystkiePrzerwy"};
		IConfig cfg;
		
		public Configuration(IConfig cfg){
			this.cfg=cfg;
		}
		
		public void Load(){
			tryb=2;
			trybString=cfg.GetTrybString();
			// Any stored string other than "active" leaves tryb at 2.
			if(trybString=="active"){
				tryb=1;
			}
			
			dostepneTrybyString=cfg.GetTrybyString();
			loaded=true;
			Console.WriteLine("Tryb: "+tryb);
			Console.WriteLine("trybString: "+trybString);
		}
		
		public void Save(){
			if(!loaded)
				return;
				
			// A tryb of 1 is stored as "active"; any other tryb stores trybString as it stands.
			if(tryb==1){
				cfg.SetTrybString("active");
			}else{
				cfg.SetTrybString(trybString);
			}
			cfg.Save();
		}
	}
}
