// In the global namespace: the generated table rows (TD*.cs) use it without `using Ixberex;`.

/// <summary>
/// A float kept in a table row or game field; it converts to and from float both ways.
/// </summary>
public struct EFloat
{
    private float m_Value;

    public EFloat(float value)
    {
        m_Value = value;
    }

    public static implicit operator EFloat(float value)
    {
        return new EFloat(value);
    }

    public static implicit operator float(EFloat value)
    {
        return value.m_Value;
    }

    public override string ToString()
    {
        return m_Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
