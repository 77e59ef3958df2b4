/// <summary>
/// Identifies content modules, several of which carry _EN, _SP or _GK suffixes; MAX comes last, so
/// its integer equals the count, 22.
/// </summary>
public enum ModuleType
{
    CoordinateResponse_EN,
    CoordinateResponse_SP,
    CoordinateResponse_GK,
    DichoticSentences_EN,
    DichoticSentences_SP,
    LR,
    BKB,
    BUC,
    TENoise,
    Digits_EN,
    Digits_SP,
    ACT,
    AVDAT_EN,
    AVDAT_SP,
    LetterNumber,
    ER40,
    KnowledgeBuilder,
    CoreEVT,
    AudioAssessment,
    Narratives,
    MatchToSample,
    Chegss,
    MAX
}
