/*
 * Saves state to a file and loads it back by file name.
 */
namespace Syrevex.Shared.UI.WPF.Framework
{
	public interface IQATPersistenceService
	{
        void Save(string filename);

        void Load(string filename);  
	}
}
