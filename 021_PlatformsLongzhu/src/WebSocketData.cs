/*
 * Holds a string id, a string type and a payload msg of generic type T.
 */
namespace Platforms.Longzhu
{
    internal class WebSocketData<T>
    {
        public string id
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public T msg
        {
            get;
            set;
        }

    }
}
