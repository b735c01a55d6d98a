/*
 * Prepares a live room before its socket connects, and supplies the room's gift list. Initialize
 * builds a RoomSession with three random hex ids. It scrapes the room's web page for the numeric
 * room id and the anchor and room details, fetches the handshake id, and stores the prepared data
 * and the session in the context, where the message handler reads them. It then registers an
 * OnConnecting callback that opens a WebSocket link whose URI ends in that handshake id. Two
 * helpers build a random 16-character string and an AES-128 Base64 ciphertext.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System.Linq;
using Calabash.Platform.Utility;
using System.Net.Http;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Platforms.Look.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace Platforms.Look
{
    class ProtocolInitializer : IProtocolInitializer
    {
        IDictionary<string, string> otherConfig = null;
        /// <summary>
        /// Plain storage for the explicit interface property; nothing in this class reads it.
        /// </summary>
        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get
            {
                return otherConfig;
            }
            set
            {
                otherConfig = value;
            }
        }

        /// <summary>
        /// Ignores the descriptor and id and returns whatever ProtocolHelper.GetGiftListFromWeb
        /// yields; it is passed as a callback below.
        /// </summary>
        private List<Gift> getRoomGiftList(Calabash.Platform.Model.PlatformDescriptor descriptor, string id)
        {
            return ProtocolHelper.GetGiftListFromWeb();
        }
        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, Calabash.Platform.Model.PlatformDescriptor descriptor)
        {
            // DanmuHelper receives getRoomGiftList as a delegate, so the web gift list is reached
            // through it.
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList,roomId);

        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            //初始化一些数据
            RoomSession session = new RoomSession() { Id = roomId, RandomId1 = Guid.NewGuid().ToString("N"), RandomId2 = Guid.NewGuid().ToString("N"), RandomId3 = Guid.NewGuid().ToString("N") };
            //解析字母房间号
            try
            {
                // A failure here is only logged, leaving RoomId null. That null then reaches the
                // login frame the handler builds.
                session.SetLookRoomId(roomId);
            }
            catch (Exception ex)
            {
                context.ReportService.WriteLog("房间号解析失败！" + ex.Message);
            }

            //初始化已经准备好的数据
            try
            {
                // If fetching or parsing the page throws, the empty catch skips both stores. The
                // context then holds no ProtocolPreparedEventArgs and the grade map stays empty.
                var initData = InitReadyData(roomId, context);
                context.Set(initData);
                // Keys grades by level. InitReadyData produces levels 1 to 100 once each, so
                // ToDictionary sees no duplicate keys.
                session.map = initData.Grades.ToDictionary(p => p.Level, p => p);
            }
            catch (Exception ex)
            {

            }
            // Runs after the page requests and before the session is stored, so the connect
            // callback below can read Guid.
            session.SetGuid();
            context.Set(session); 
            //创建连接
            var task = Task.Factory.StartNew(() =>
            {
                // Only assigns the callback; no connection opens until the link raises
                // OnConnecting. Each time it is raised, a new link is added.
                context.ProtocolLink.OnConnecting = (args) =>
                {
                    // Read when the callback runs, not when it is registered, so it uses the Guid
                    // that SetGuid stored.
                    string guid = session.Guid;
                    WebScoketServerEndpoint server = new WebScoketServerEndpoint() { Uri = "wss://dgphy8.netease.im/socket.io/1/websocket/" + guid };
                    var link = context.NetLinkFactory.CreateWebSocketLink("default", server, context);
                    context.ProtocolLink.AddNetLink(link);
                };
            });
            return task;

        }
        /// <summary>
        /// 获取随机字母串
        /// </summary>
        /// <returns></returns>
        internal string getRandomS()
        {
            // 62 characters: 26 lower case, 26 upper case, 10 digits.
            string str = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            char[] charPool = str.ToCharArray();
            int charPoolSize = charPool.Length;

            char[] result = new char[16];
            for (int i = 0; i < 16; i++)
            {
                // Each character gets a fresh Random seeded from a new Guid's hash code.
                int guidindex = Guid.NewGuid().GetHashCode();
                Random ran = new Random(guidindex);
                // Next(0, 100000) gives 0 to 99999. Scaling by 62/100000 keeps the value below 62,
                // so the index is 0 to 61. Example: 50000 gives 31.0, index 31, 'F'.
                double randomNumber = Convert.ToDouble(ran.Next(0, 100000)) / 100000 * 62; //新建随机数生成类 产生一个随机数
                int charIndex = Convert.ToInt32(Math.Floor(randomNumber));
                result[i] = charPool[charIndex];

            }
            string s = new string(result);
            return s;
        }
        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="text"></param>
        /// <param name="password"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        internal string AESEncrypt(string text, string password,string iv)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.Padding = PaddingMode.PKCS7;

            rijndaelCipher.KeySize = 128;
            rijndaelCipher.BlockSize = 128;
            byte[] pwdBytes = Encoding.UTF8.GetBytes(password);
            // The key is always 16 bytes: longer passwords are cut to 16 UTF-8 bytes, shorter ones
            // are followed by zero bytes. Example: "abc" fills 3 bytes and leaves 13 zeros.
            byte[] keyBytes = new byte[16];
            int len = pwdBytes.Length;
            if (len > keyBytes.Length) len = keyBytes.Length;
            Array.Copy(pwdBytes, keyBytes, len);
            rijndaelCipher.Key = keyBytes;
            byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
            // The IV must encode to exactly 16 UTF-8 bytes, since BlockSize is 128; other lengths
            // make the setter throw.
            rijndaelCipher.IV = ivBytes;
            var transform = rijndaelCipher.CreateEncryptor(); 
            byte[] plainText = Encoding.UTF8.GetBytes(text);
            byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
            return Convert.ToBase64String(cipherBytes);
        }

        private ProtocolPreparedEventArgs InitReadyData(string roomId, IProtocolContext context)
        {
            using (HttpClient client = new HttpClient())
            {
                // Blocks on Result. The whole page is fetched as text and searched by regular
                // expressions instead of being parsed.
                var result = client.GetAsync("https://iplay.163.com/live?id=" + roomId).Result;
                var resultC = result.Content.ReadAsStringAsync().Result;
                // Each pattern captures lazily from the key name up to the first following comma.
                var roomTitle = Regex.Match(resultC, @"title(.+?),");
                var anchorLevel = Regex.Match(resultC, @"liveLevel(.+?),");
                var anchorNickName = Regex.Match(resultC, @"nickName(.+?),");
                var avatarUrl = Regex.Match(resultC, @"avatarUrl(.+?),");
                var anchorUserId = Regex.Match(resultC, @"userId(.+?),");
                ProtocolPreparedEventArgs data = new ProtocolPreparedEventArgs()
                {
                    AnchorInfo = new Anchor()
                    {
                        Id = anchorUserId.Groups[1].Value.Remove(0, 2).Trim('"'),
                        Name = anchorNickName.Groups[1].Value.Remove(0, 2).Trim('"'),
                        FaceUrl = avatarUrl.Groups[1].Value.Remove(0, 2).Trim('"'),
                        NickName = anchorNickName.Groups[1].Value.Remove(0, 2).Trim('"'),
                        Grade = new UserGrade() { Level = Convert.ToInt32(anchorLevel.Groups[1].Value.Remove(0, 2)) }
                    },
                    RoomInfo = new Room()
                    {
                        Name = roomTitle.Groups[1].Value.Remove(0, 2).Trim('"'),
                        Title = roomTitle.Groups[1].Value.Remove(0, 2).Trim('"')
                    }
                };
                // Fixed grade table LV1 to LV100, not taken from the page.
                data.Grades = new List<UserGrade>();
                for (int i = 1; i <= 100; i++)
                {
                    data.Grades.Add(new UserGrade()
                    {
                        Level = i,
                        Text = string.Format("LV{0}", i)
                    });
                }

                return data;
            }
        }
    }
}
