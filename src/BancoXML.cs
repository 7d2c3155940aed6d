/*
 * Holds the auto-login flag, ID and player name for XML storage.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot]
public class BancoXML
{
	[XmlElement]
	public bool loginAutomatico;
	
	[XmlElement]
	public string ID;

	[XmlElement]
	public string NameGamer;

}
