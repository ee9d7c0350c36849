/// <summary>
/// Base message types. AbstractMessage holds the class, receiver and player IDs, which JavaWrapper
/// writes to JSON, plus receivedTimeDiff, which JavaWrapper leaves out. AbstractPopup adds type and
/// priority, along with the parameterless constructor that JavaWrapper.ReadJson needs.
/// </summary>
[Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))]
public class AbstractMessage {
    /// <summary>
    /// Stays on this side only, because JavaWrapper.WriteJson skips the receivedTimeDiff property
    /// by name.
    /// </summary>
    private long _receivedTimeDiff;

    public AbstractMessage(int classID, long receiverID, long playerID) {
        this.classID = classID;
        this.receiverID = receiverID;
        this.playerID = playerID;
    }
    [Newtonsoft.Json.JsonProperty(PropertyName = "classID", Required = Newtonsoft.Json.Required.Default)]
    public int classID { get; set; }
    [Newtonsoft.Json.JsonProperty(PropertyName = "receiverID", Required = Newtonsoft.Json.Required.Default)]
    public long receiverID { get; set; }
    [Newtonsoft.Json.JsonProperty(PropertyName = "playerID", Required = Newtonsoft.Json.Required.Default)]
    public long playerID { get; set; }

    public long receivedTimeDiff {
        get {
            return _receivedTimeDiff;
        }
        set {
            _receivedTimeDiff = value;
        }
    }

    public string toJSON() {
        // For classes that carry the JavaWrapper attribute, the keys written are the C# property
        // names, and receivedTimeDiff never appears in the output.
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, new JavaWrapper());
    }
}

public class AbstractPopup : AbstractMessage {

    public AbstractPopup(int classID, long receiverID, long playerID) : base(classID, receiverID, playerID) {}

    /// <summary>
    /// Zero IDs let Activator.CreateInstance in ReadJson build the object, and Populate then
    /// overwrites them from the JSON.
    /// </summary>
    public AbstractPopup() : base(0, 0, 0) { }
    [Newtonsoft.Json.JsonProperty(PropertyName = "type", Required = Newtonsoft.Json.Required.Default)]
    public int type { get; set; }
    [Newtonsoft.Json.JsonProperty(PropertyName = "priority", Required = Newtonsoft.Json.Required.Default)]
    public float priority { get; set; }
}
