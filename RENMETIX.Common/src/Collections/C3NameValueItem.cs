/*
 * Holds one name/value string pair that XML serialization writes as an Item element, with Name as
 * an attribute and Value as a child element. Null assignments become empty strings, so neither
 * field is ever null.
 */
using System;
using System.Xml.Serialization;

namespace RENMETIX.Common.Collections
{
	[Serializable()]
	[XmlRoot(ElementName="Item", Namespace = "", IsNullable=false)]
  public class C3NameValueItem {
		private string _Name = string.Empty;
    private string _Value = string.Empty;
    
    [XmlAttribute()]
    public string Name {
      get {
        return(_Name); 
      }
      set {
				if (value == null) {
					value = string.Empty;
				}
        _Name = value;
      } // set
    } // Name

    public string Value {
      get {
        return (_Value);
      }
      set {
				if (value == null) {
					value = string.Empty;
				}
        _Value = value;
      } // set
    } // Value

    public C3NameValueItem() {
			// Empty constructor required for serialization.
    } // C3NameValueItem

    public C3NameValueItem(string name, string value) {
      Name = name;
      Value = value;
    } // C3NameValueItem

    /// <summary>
    /// Joins the pair with an equals sign: Name "Mode" and Value "Fast" give "Mode=Fast", and an
    /// item built with the parameterless constructor gives "=".
    /// </summary>
    public override string ToString() {
      return (_Name + "=" + _Value);
    } // ToString
  } // C3NameValueItem
} // RENMETIX.Common.Collections
