/// <summary>
/// Near transfer stimulus sets numbered 0 to 4; MAX is 5.
/// </summary>
public enum NearTransferSet
{
    Animals = 0,
    FruitsAndVeggies = 1,
    Vehicles = 2,
    AudioTones = 3,
    AudioLetters = 4,
    MAX = 5
}
