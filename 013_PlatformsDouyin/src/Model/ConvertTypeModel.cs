/*
 * Pairs a numeric message type with its decoded payload object.
 */
namespace Platforms.DouYin.Model
{
    public class ConvertTypeModel
    {
        public int type { get; set; }
        public object dc { get; set; }
    }


}
