// Stand-in for the host platform: the strategy instance collection the host hands a provider (the files name it
// under CYTEVIO.Blitz.ClientRepository; those importing only CYTEVIO.Blitz.Core reach it by the global alias).
using System;
using System.Collections.Generic;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;

namespace CYTEVIO.Blitz.ClientRepository
{
    public interface IStrategyInstanceCollection
    {
        bool CreateStrategyInstance(string name, Guid strategyConstantID, string clientID, KeyValuePair<IVObject, long>[] ivObjectToInstrumentIDMap, StrategyParameterInfo[] parameters, out string error);
        bool ChangeStrategyInstanceParameter(long strategyInstanceID, StrategyParameterInfo[] parameters, out string error);
        StrategyInstanceInfo[] GetStrategyInstances();
        int GetStrategyInstanceCount();
        bool StartStrategyInstance(long strategyInstanceID, out string error);
        bool StopStrategyInstance(long strategyInstanceID, out string error);
        IStrategyInstanceRuntimePropertyInfo GetStrategyInstanceRuntimePropertyInfo(long strategyInstanceID);
        /// <summary>The newer host version: the runtime info of the instance at this row index (0 .. count - 1).</summary>
        IStrategyInstanceRuntimePropertyInfo GetStrategyInstanceRuntimePropertyInfo(int index);
        bool ExecuteActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo);
    }
}
