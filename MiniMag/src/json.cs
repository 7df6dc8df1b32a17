using Newtonsoft.Json;

namespace MiniMag
{ 
    public partial class Tools
    {
        /// <summary>
        /// A thin wrapper over Json.NET with its default settings.
        /// </summary>
        public class json
        {
            public json() { }

            /// <summary>
            /// Deserializacja obiektu z JSON; w przypadku błędu zwraca null.
            /// </summary>
            /// <typeparam name="T">typ obiektu wynikowego</typeparam>
            /// <param name="s">tekst JSON</param>
            /// <returns>obiekt typu T lub null</returns>
            public T Deserialize<T>(string s) where T : class
            {
                // Any parse error returns null instead of throwing.
                try { return JsonConvert.DeserializeObject<T>(s); }
                catch { return null; }
            }

            public string JsonSerializerStr<T>(T t)
            {
                return JsonConvert.SerializeObject(t);
            }
        }
    }
}
