namespace Baseproto
{
}
