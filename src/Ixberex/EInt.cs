// In the global namespace: the generated table rows (TD*.cs) use it without `using Ixberex;`.

/// <summary>
/// An int kept in a table row or game field; it converts to and from int both ways.
/// </summary>
public struct EInt
{
    private int m_Value;

    public EInt(int value)
    {
        m_Value = value;
    }

    public static implicit operator EInt(int value)
    {
        return new EInt(value);
    }

    public static implicit operator int(EInt value)
    {
        return value.m_Value;
    }

    public override string ToString()
    {
        return m_Value.ToString();
    }
}
