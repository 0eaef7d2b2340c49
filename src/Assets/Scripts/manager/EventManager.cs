using Assets.Scripts.net.responses;
using UnityEngine;


using Assets.Scripts.manager;

namespace Assets.Scripts.manager
{
    class EventManager
    {
        private static EventManager _instance;

        public static EventManager getIntance()
        {
            if (_instance == null)
                _instance = new EventManager();
            return _instance;
        }


    }
}
