namespace RaldaZa.QD2013.Model
{
}
