using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads and writes the plain-text save files (*.ach) line by line.
/// </summary>
public class ConfigHelper
{
	private List<string> m_Lines = new List<string>();

	public int V_SavLineNum
	{
		get { return m_Lines.Count; }
	}

	/// <summary>
	/// Reads the file's lines; false when there is no such file.
	/// </summary>
	public bool F_ReadSavFile(string FilePath)
	{
		m_Lines.Clear();
		if (!File.Exists(FilePath))
		{
			return false;
		}
		m_Lines.AddRange(File.ReadAllLines(FilePath));
		return true;
	}

	public string F_GetSavFileByLine(int Line)
	{
		return m_Lines[Line];
	}

	public void F_SaveFileInfo(string FilePath, string Info)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
		File.WriteAllText(FilePath, Info);
	}
}
