/*
 * Describes the Look platform to the host by building a Configure object. The object carries the
 * platform descriptor, the version numbers and the types the host uses for protocol setup, message
 * conversion, message handling and sign-in. The interface method delegates to a private builder,
 * so each call returns a new instance.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System.Collections.Generic;

namespace Platforms.Look
{
    class ConfigureService : IConfigureService
    {
           /// <summary>
           /// Properties is an empty list and CanSendDanmum is false, so the descriptor declares no
           /// display properties and no danmu sending.
           /// </summary>
           private Configure GetConfigure()
        {
            Configure configure = new Configure()
            {
                Descriptor = new PlatformDescriptor
                {
                    Id = "Look",                     //必选，播放器会根据ID辨别平台     ***上线前不能改变名称，协议会用到***
                    ShortName = "Look直播",         //必选，菜单栏显示用             ***上线前不能改变名称，协议会用到***
                    FullName = "Look直播",           //必选，平台菜单显示用
                    CanSendDanmum = false,             //可选，是否支持弹幕发送
                    Properties = new List<DisplayProperty>
                    { 
                    }
                },
                //远程服务器可选择返回MainVersion、SubVersion、IProtocolContextInitializer。
                //如果不返回将视为最低版本可用！（MainVersion返回-1）

                MainVersion = 5,                                                  //主版本号
                SubVersion = 1,                                                   //子版本号，只是用来显示统计的
                ProtocolContextInitializer = typeof(ProtocolInitializer),         //协议初始化器
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),      //如果协议返回的礼物对象没有携带图片等属性，请使用Gift对象属性设置Convertor。
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),          //协议杂项设置
                AuthService = typeof(AuthService),                                //协议登录服务
            };
            return configure;
        }

        /// <summary>
        /// This is an explicit interface implementation, so the host reaches it only through
        /// IConfigureService.
        /// </summary>
        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
