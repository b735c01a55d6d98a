/*
 * Plain record of a gift's id, name, type and image links, all as strings.
 */
namespace Platforms.Bilibili.Model {
    class GiftItem {
        internal string id;
        internal string name;
        internal string gif_url;
        internal string img;
        internal string type;
    }
}
