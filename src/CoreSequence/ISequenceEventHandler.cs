namespace CoreSequence
{
}
