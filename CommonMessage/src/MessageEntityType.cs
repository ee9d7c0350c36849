/// <summary>
/// Numeric codes and key names that JavaWrapper writes into and reads from list wrappers, so
/// whatever sits at the other end must use the same values.
/// </summary>
public class MessageEntityType
{
    public const int ENTITY_TYPE_ARRAY = 1;
    public const int ENTITY_TYPE_DOUBLE_ARRAY = 2;
    public const int ENTITY_TYPE_LIST = 3;
    public const int ENTITY_TYPE_MAP = 4;
    public const int ENTITY_TYPE_EMBEDDED_MSG = 5;
    public const int ELEMENT_TYPE_INTEGER = 6;
    public const int ELEMENT_TYPE_LONG = 7;
    public const int ELEMENT_TYPE_FLOAT = 8;
    public const int ELEMENT_TYPE_DOUBLE = 9;
    public const int ELEMENT_TYPE_BOOLEAN = 10;
    public const int ELEMENT_TYPE_STRING = 11;
    public const int ELEMENT_TYPE_OBJECT = 12;
    public const int ELEMENT_TYPE_LIST = 13;
    public const string TAG_ENTITY_TYPE = "entityType";
    public const string TAG_ELEMENT_TYPE = "elementType";
    /// <summary>
    /// List wrappers carry the class ID under messageType, while each message object carries it
    /// under classID, the INNER_TAG_CLASS_ID key.
    /// </summary>
    public const string TAG_CLASS_ID = "messageType";
    public const string INNER_TAG_JSON_OBJ = "jsonObj";
    public const string INNER_TAG_CLASS_ID = "classID";
}
