/*
 * Routes each server message received through ClientSocket to a handler chosen by its
 * message_type, using one lazily created shared instance. The constructor fills a table from
 * message group numbers to IResponse objects and subscribes to the socket message event, so no
 * routing happens until getIntance is first called.
 */
using Assets.Scripts.net.responses;
using UnityEngine;


using Assets.Scripts.manager;
using System.Collections.Generic;
using Assets.Scripts.net;
using com.obrerio.mars.protobuf;

namespace Assets.Scripts.manager
{
    class EventManager
    {
        private static EventManager _instance;

        //消息组(message_type) -> 处理类
        private Dictionary<uint, IResponse> responses = new Dictionary<uint, IResponse>();

        public static EventManager getIntance()
        {
            if (_instance == null)
                _instance = new EventManager();
            return _instance;
        }

        private EventManager()
        {
            // Dictionary.Add throws on a repeated key, so each message group number can appear
            // only once.
            responses.Add(1000, new RoleBaseInfoResponse());
            responses.Add(1200, new RankResponse());
            responses.Add(1300, new StorePropResponse());
            responses.Add(1400, new TaskResponse());
            responses.Add(1500, new QuestResponse());
            responses.Add(1600, new BattleResponse());
            responses.Add(1800, new SeasonResponse());

            EventDispatcher.Instance().RegistEventListener(ClientSocket.EVENT_SOCKET_MESSAGE, messageHandler);
        }

        //主线程收到服务器消息，按组交给处理类
        private void messageHandler(EventBase eb)
        {
            TXMessage msg = (TXMessage)eb.eventValue;
            IResponse response;
            // Messages of unregistered groups are logged with their cmd and dropped.
            if (responses.TryGetValue(msg.message_type, out response))
            {
                response.handler(msg);
            }
            else
            {
                Debug.Log("no response for message_type " + msg.message_type + " cmd " + msg.cmd);
            }
        }
    }
}
