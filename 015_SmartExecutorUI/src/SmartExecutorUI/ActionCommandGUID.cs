/*
 * Holds fixed Guid identifiers for action commands; CHANGE_PARAMETERS is parsed from its string
 * once, when the class is first used.
 */
using System;


namespace SmartExecutorUI
{
    #region Construct action command here below

    #region GUID_Action_Command

    internal class ActionCommandGUID
    {
        public ActionCommandGUID() { }

        #region For Order Action
        public static Guid CHANGE_PARAMETERS = Guid.Parse("9E411F1E-7E28-4995-98E6-B32406044C52");

        #endregion
    }

    #endregion
    #endregion
}
