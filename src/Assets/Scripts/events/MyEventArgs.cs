/*
 * EventArgs subclass wrapping one optional object, read through Message, with a nested handler
 * delegate that takes a sender and these args.
 */
using UnityEngine;

namespace Assets.Scripts.events
{
    public class MyEventArgs : System.EventArgs
    {
        private object message;

        public MyEventArgs(object obj = null)
        {
            message = obj;
        }

        public object Message { get { return message; } }

        public delegate void MyHandler(object sender, MyEventArgs e);
    }
}
