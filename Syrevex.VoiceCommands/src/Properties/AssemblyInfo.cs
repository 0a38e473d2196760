using Syrevex.Shared.Core.ComponentServices;
using Syrevex.VoiceCommands;

[assembly: ServiceClass(typeof(VoiceCommandsService), typeof(IVoiceCommandsService), true)]
