namespace Zalvotia.Ics.MixingPile;

/// <summary>
/// Table prefix and schema of the module's tables; a null schema keeps the database's default.
/// </summary>
public static class MixingPileConsts
{
    public const string DbTablePrefix = "Ics";

    public const string DbSchema = null;
}
