// The File List must be returned with LIST Command
public enum FileListStyle
{
	UnixStyle,
	WindowsStyle,
	Unknown
};
