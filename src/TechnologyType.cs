/// <summary>
/// Technology categories where None is 2, not 0, so the default value is Army.
/// </summary>
public enum TechnologyType 
{
    Army,
    Skill,
    None,
}
