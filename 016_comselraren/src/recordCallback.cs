using System.Collections;

namespace com.selraren
{
    /// <summary>
    /// Called by dbConnection.execSql for each record of a result, numbered from 0.
    /// </summary>
    public delegate void recordCallback(int recordNumber, ArrayList record);
}
