namespace User_Controls
{
    using System;

    /// <summary>
    /// Raised with the decimal entered.
    /// </summary>
    public delegate void EditFinished(decimal editResult);

    /// <summary>
    /// Raised with the date entered.
    /// </summary>
    public delegate void OnDateTimeEditFinished(DateTime editResult);

    /// <summary>
    /// Raised with the empty-entry text when nothing was entered.
    /// </summary>
    public delegate void CloseEditFinished(string editResult);
}
