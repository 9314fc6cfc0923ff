/*
 * ChooseMetadata settles a conflict by picking one version as it is. ResolveConflict also supplies
 * a metadata update and replacement data.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Resolves a saved game conflict by choosing one of the conflicting versions.
	/// </summary>
	public interface IConflictResolver
	{
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);

		void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate,
			byte[] updatedData);
	}
}
