// Stand-in for the Google Play Games plug-in: GSConfig imports these namespaces and uses
// nothing from them.
namespace GooglePlayGames
{
}

namespace GooglePlayGames.BasicApi
{
}
