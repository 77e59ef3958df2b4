/// <summary>
/// Task types; names starting with a digit need a leading underscore to be valid identifiers, and
/// MAX equals the count, 20.
/// </summary>
public enum TaskType
{
    _3I2A,
    _4I2A,
    _4I2C,
    CRMGrid,
    CRMPipes,
    SpaceRacePipes,
    DigitSequence,
    REABX,
    DSI,
    DialTask,
    DirectionTask,
    GamifiedDirectionTask,
    BKBTask,
    BUCTask,
    GamifiedBKBTask,
    GamifiedBUCTask,
    ForagingTask,
    YesNo,
    OpenInterval,
    CustomSelection,
    MAX
}
