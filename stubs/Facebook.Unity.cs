// Stand-in for the Facebook SDK: ItemDailyBonusControl imports its namespace and uses nothing from it.
namespace Facebook.Unity
{
}
