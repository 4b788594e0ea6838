namespace Ixberex
{
    /// <summary>
    /// Root of a save (DataClassHandler&lt;T&gt;): InitWithEmptyData fills a new player's data,
    /// OnDataLoadFinish runs after every load (new or read).
    /// </summary>
    public class IDataClass : DataDirtyHandler
    {
        public virtual void InitWithEmptyData()
        {
        }

        public virtual void OnDataLoadFinish()
        {
        }
    }
}
