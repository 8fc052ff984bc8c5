namespace Garrevan.PO.Common
{
}
