namespace Zalvotia.Ics.MixingPile;

/// <summary>
/// Database names of the module: the same table prefix and schema as MixingPileConsts, and the
/// connection string that the module's DbContext reads.
/// </summary>
public static class MixingPileDbProperties
{
    public const string DbTablePrefix = MixingPileConsts.DbTablePrefix;

    public const string DbSchema = MixingPileConsts.DbSchema;

    public const string ConnectionStringName = "MixingPile";
}
