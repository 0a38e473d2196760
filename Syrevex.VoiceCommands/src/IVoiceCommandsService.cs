namespace Syrevex.VoiceCommands
{
	/// <summary>
	/// An interface that provides access to the application voice commands.
	/// </summary>
	public interface IVoiceCommandsService
	{
        /// <summary>
        /// The service shown leaves this empty.
        /// </summary>
        void Run();

        VoiceCommands VoiceCommands { get; }

        /// <summary>
        /// Also rebuilds the recognition grammar.
        /// </summary>
        void UpdateVoiceCommands(VoiceCommands VoiceCommands); 
	}
}
