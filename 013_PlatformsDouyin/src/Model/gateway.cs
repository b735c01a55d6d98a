namespace Platforms.DouYin.Model
{
}
