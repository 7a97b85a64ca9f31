/*
 * Accepts inbound REST requests, picks out BlitzFuse signal messages, turns their JSON data into
 * OrderInfo objects and puts them on a data queue rather than handling them inline. The queue
 * created in Init calls ProcessTradeEventItem for each item, which passes the order to the
 * MainUIClass handler's ProcessSignal. Any exception raised there is logged through
 * HandleExceptionTradeProcessingQueue. Init must run before requests arrive, since it sets the
 * logger, the handler and the queue that the request path relies on. One shared instance is
 * reached through Instance.
 */
using System;
using System.Threading;

using System.Collections.Generic;
using System.Threading.Tasks;

using XTS.Common.Lib;
using XTS.RestLib;
using XTS.Common.Lib.DataQueue;
using AmiFuseSignalSimulator;
using CYTEVIO.Blitz.StrategyPlugin.Calnenix.SignalExecutorX1;
using XTS.Common.Lib.Persistence;
using SolviDex;
using Newtonsoft.Json;

namespace SmartExecutorUI
{
    class BlitzFuseSignalProcessor : RestService
    {
        #region Private Members
        private RestClient _restClientXTFuseEntity = null;
        private RestClient _restClientXTSAPIEntity = null;
        private ILogger _logger = null;
        private SolviDex.MainUIClass _customizationHandler = null;
        private IConcurrentQueue<OrderInfo> _orderInfoProcessingQueue_BlitzFuse = null;
        #endregion Private Members

        #region Properties
        public RestClient XTFuseRestClientEntity { get { return _restClientXTFuseEntity; } }
        public RestClient XTSAPIRestClientEntity { get { return _restClientXTSAPIEntity; } }
        private static BlitzFuseSignalProcessor _instance;
        public static BlitzFuseSignalProcessor Instance
        {
            get
            {
                // The instance is created on the first read of Instance, and every later read
                // returns that same object.
                if (_instance == null)
                {
                    _instance = new BlitzFuseSignalProcessor();
                }
                return _instance;
            }
        }
        #endregion Properties

        #region Startup/Shutdown Functions
        public void Init(ILogger logger, SolviDex.MainUIClass customizationHandler, string uriString)
        {
            // Only the first logger passed is kept, so a later Init call leaves an existing logger
            // in place while the client, handler and queue are replaced.
            if (_logger == null) _logger = logger;

            //=======================================================================================
            // Create & start a REST Clients.
            //=======================================================================================
            _restClientXTFuseEntity = new RestClient();
            _customizationHandler = customizationHandler;
            // An invalid uriString makes the Uri constructor throw before the client is
            // initialised or the queue is created.
            var uri = new Uri(uriString);
            _restClientXTFuseEntity.Init(149, _logger, uri);

            //=======================================================================================
            // Create production data queues. 
            //=======================================================================================
            _orderInfoProcessingQueue_BlitzFuse = DataQueueManager.Instance.CreateQueue<OrderInfo>("SignalProcessingQueue_OrderInfoDataQueue", true, ProcessTradeEventItem, HandleExceptionTradeProcessingQueue, System.Threading.ThreadPriority.Normal, null);
        }



        #endregion Startup/Shutdown Functions
        #region XTFuse Request from BlitzFuse

        /// <summary>
        /// Returns a failure response when Data is null and sends BlitzFuse signals to
        /// ProcessBlitzFuseSignal. Any exception thrown on this path yields null instead of a
        /// response.
        /// </summary>
        public override async Task<RestResponse> ProcessRequest(RestRequest inboundRequest)
        {
            try
            {
                // If Inbound Message is null, Return Exception Message.
                if (inboundRequest == null) return new RestResponse(inboundRequest.ID, inboundRequest.Type, false, "Inbound Request in Null");
                if (inboundRequest.Data == null) return new RestResponse(inboundRequest.ID, inboundRequest.Type, false, "REST Request Data Is Null");

                // Type is cast to RestMessageType, and BlitzFuseSignal is the only case handled
                // here.
                switch ((RestMessageType)inboundRequest.Type)
                {
                    case RestMessageType.BlitzFuseSignal:
                        {
                            return ProcessBlitzFuseSignal(inboundRequest);
                        }
                }

                // Any other message type is answered with an InvalidMessageType response that
                // names the supplied type.
                return new RestResponse(inboundRequest.ID, RestMessageType.InvalidMessageType, "Supplied RestMessageType[" + inboundRequest.Type.ToString() + "] Is Not Implemented.");

            }
            catch (Exception oEx)
            {

                return null;
            }
        }
        /// <summary>
        /// This function handle the request received from BlitzeFuse Software
        /// </summary>
        private RestResponse ProcessBlitzFuseSignal(RestRequest inboundRequest)
        {
            try
            {
                if(inboundRequest.Data != null)
                {
                    OrderInfo orderInfo = null;
                    // Uses the shared XTS serializer settings; malformed JSON throws, and the
                    // catch below answers by echoing the request data back.
                    orderInfo = JsonConvert.DeserializeObject<OrderInfo>(inboundRequest.Data, XTSJsonSerializerSettings.Instance);

                    // The order is only queued here, so the response below is sent before the
                    // queue callback processes it and says nothing about whether processing
                    // succeeded.
                    _orderInfoProcessingQueue_BlitzFuse.EnqueueItem(orderInfo);

                    return new RestResponse(inboundRequest.ID, inboundRequest.Type, false,"Inbound Request is Not Null");
                   
                }

                return new RestResponse(inboundRequest.ID, inboundRequest.Type, inboundRequest.Data);

            }
            catch (Exception)
            {
                return new RestResponse(inboundRequest.ID, inboundRequest.Type, inboundRequest.Data);
            }
        }
        #endregion XTFuse Request from BlitzFuse

        #region Queue Processing
        /// <summary>
        /// This function process the signal requeset.
        /// </summary>
        private void ProcessTradeEventItem(OrderInfo currentQueueItem, int unprocessedItemCount)
        {
            // Queue callback registered in Init, run for each dequeued order.
            ProcessSignalSendOrder(currentQueueItem);
        }

        /// <summary>
        /// This function handle exception which occurred while processing the signal.
        /// </summary>
        private void HandleExceptionTradeProcessingQueue(OrderInfo currentQueueItem, Exception oEx)
        {
            // Registered as the queue's exception handler; only the exception message is logged,
            // and the order itself is not retried here.
            _logger.WriteLine(LogType.Error, new MessageFetcher(() => "Error occurred while processing Order Info. Error : " + oEx.Message));
        }
        #endregion Queue Processing

        /// <summary>
        /// process signal
        /// </summary>
        private void ProcessSignalSendOrder(OrderInfo orderInfo)
        {
            string errorString = string.Empty;
            // Hands the order to the MainUIClass instance stored by Init, so Init must have run
            // before any item is dequeued.
            _customizationHandler.ProcessSignal(orderInfo,out errorString);
        }
    }
}
