namespace SBAS3
{
}
