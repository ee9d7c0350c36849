/*
 * Game-neutral copy of one switch-table option: each of the three constructors takes a
 * TeenpattiMessage, PokerMessage or RummyMessage SwitchTableDetail and passes the same eight
 * members to one private setter, so all three sources yield objects of identical shape.
 */
using CommonMessage;
public class SwitchTableDetailCommon
{
    public SwitchTableDetailCommon(TeenpattiMessage.SwitchTableDetail switchTableDetail)
    {
        SetSwitchTableDetalisData(switchTableDetail.id, switchTableDetail.text, switchTableDetail.target, switchTableDetail.reward, switchTableDetail.targetGid, switchTableDetail.targetTemplateId, switchTableDetail.targetGameLimit, switchTableDetail.isFixedLimit);
    }

    public SwitchTableDetailCommon(PokerMessage.SwitchTableDetail switchTableDetail)
    {
        SetSwitchTableDetalisData(switchTableDetail.id, switchTableDetail.text, switchTableDetail.target, switchTableDetail.reward, switchTableDetail.targetGid, switchTableDetail.targetTemplateId, switchTableDetail.targetGameLimit, switchTableDetail.isFixedLimit);
    }

    public SwitchTableDetailCommon(RummyMessage.SwitchTableDetail switchTableDetail)
    {
        SetSwitchTableDetalisData(switchTableDetail.id, switchTableDetail.text, switchTableDetail.target, switchTableDetail.reward, switchTableDetail.targetGid, switchTableDetail.targetTemplateId, switchTableDetail.targetGameLimit, switchTableDetail.isFixedLimit);
    }

    public int id { get; set; }
    public string text { get; set; }
    public string target { get; set; }
    public long reward { get; set; }
    public int targetGid { get; set; }

    public int targetTemplateId { get; set; }
    public long targetGameLimit { get; set; }
    public bool isFixedLimit { get; set; }

    /// <summary>
    /// Arguments are positional, and text and target are both strings, as are several int and long
    /// pairs, so a swapped argument in any constructor compiles but stores the wrong field; keep
    /// the order id, text, target, reward, targetGid, targetTemplateId, targetGameLimit,
    /// isFixedLimit.
    /// </summary>
    void SetSwitchTableDetalisData(int id, string text, string target, long reward, int targetGid, int targetTemplateId, long targetGameLimit, bool isFixedLimit)
    {
        this.id = id;
        this.text = text;
        this.target = target;
        this.reward = reward;
        this.targetGid = targetGid;
        this.targetTemplateId = targetTemplateId;
        this.targetGameLimit = targetGameLimit;
        this.isFixedLimit = isFixedLimit;
    }
}
