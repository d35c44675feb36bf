/// <summary>
/// The player's data-privacy choice, in the order of the stored values 0, 1 and 2. Before any
/// choice is read it is none, so the ads ask for non-personalised ads.
/// </summary>
public enum Z_DataPrivacyConcent { none, optedIn, optedOut };
