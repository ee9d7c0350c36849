/// <summary>
/// Two tag kinds numbered from 1, MegaBonus and NoLimit, with no member at zero.
/// </summary>
public enum BottomTagType {
	MegaBonus = 1,
	NoLimit = 2
}
