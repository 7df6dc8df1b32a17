/*
 * Writes timestamped, tagged messages either to the console or appended to a text file, governed
 * by private static flags that only this class can change.
 */
using System;
using System.IO;

namespace MiniMag {
	public class Logger { 
		
		private static bool loggingEnabled = false;
		private static bool toSTDOut = false;
		private static String filePath = @"C:\Users\Sandbox\Desktop";
		private static String fileName = "log.txt";
		
        public enum Tag
        {
            INFO,
            ERROR,
            WARNING
        }
      
		public static void Log(String message, Tag tag) {
			if(loggingEnabled) {
				DateTime now = DateTime.Now;
				// Zero-padded clock time: 9:05:03 becomes 09:05:03, giving lines like "[09:05:03]
				// ERROR message", with no date included.
				String timestamp = now.Hour.ToString("D2") + ":" +
								   now.Minute.ToString("D2") +
								   ":" + now.Second.ToString("D2");
                string fullmsg = "[" + timestamp + "] " + tag.ToString() + " ";
				if(toSTDOut) {
					Console.WriteLine(fullmsg + message);
				}
				else {
					// A missing directory drops the message without error; otherwise the file is
					// opened in append mode and closed after each message.
					if(Directory.Exists(filePath)) {
						StreamWriter log = new StreamWriter(filePath +
						                                    @"\" +
						                                    fileName, true);
						log.WriteLine(fullmsg + message);
						log.Close();
					}
				}
			}
		}
	}
	
}
