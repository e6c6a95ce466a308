/*
 * Provides the add and remove bodies for the SOAP client's completion events, so each event's
 * backing delegate field is updated without taking a lock. Every accessor passes its field by
 * reference to one of two generic helpers. Each helper reads the field, builds a new delegate, and
 * publishes it with Interlocked.CompareExchange, retrying whenever another thread changed the
 * field in between. Delegates are immutable, so code raising an event works from whichever
 * complete list it read. No call order is required, and subscriptions from several threads may
 * interleave.
 */
namespace eShop5POS.WebServicePosInfo {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Threading;
    
    
    public partial class PosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Appends value to the delegate in field atomically. T is only constrained to class, so
        /// the casts through object to Delegate throw InvalidCastException if T is not a delegate
        /// type. Delegate.Combine treats a null side as absent: combining onto a null field yields
        /// value itself, and combining a null value leaves the field's delegate as it was.
        /// </summary>
        private static void CombineCompletedHandler<T>(ref T field, T value) where T : class {
            // Snapshot the field once; after a failed exchange, the loop reuses the value
            // CompareExchange returned instead of reading the field again.
            T current = field;
            T previous;
            do {
                previous = current;
                // Build a new combined delegate rather than changing the old one, so a thread
                // already invoking previous still sees its full list.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // CompareExchange stores combined only if the field still holds previous, and it
                // returns what the field held. Example: thread A reads null, thread B then
                // publishes h1, and A's exchange returns h1, which differs from null. A loops,
                // combines onto h1, and both handlers survive. Without the retry, A would
                // overwrite h1.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// Removes value from the delegate in field atomically, with the same retry loop as
        /// CombineCompletedHandler. Delegate.Remove drops the last occurrence of value's invocation
        /// list. If value is absent, it returns the source unchanged, so the exchange writes back
        /// the same delegate. If nothing is left, it returns null.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                // With duplicates, a handler h added twice as h+h becomes h after one removal. It
                // becomes null only after the second removal.
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                // The loop ends only when no other thread changed the field between the read and
                // the exchange. Otherwise Remove is applied again to the newer list, so concurrent
                // adds are not lost.
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            } while (current != previous);
        }

        /// <remarks/>
        public event GetVipPayPointCompletedEventHandler GetVipPayPointCompleted {
            // Each add routes through the shared helper, so subscribing here is atomic with
            // respect to other subscribers on any thread.
            add { CombineCompletedHandler(ref getVipPayPointCompleted, value); }
            // Removing a handler that was never added leaves the event's delegate unchanged.
            remove { RemoveCompletedHandler(ref getVipPayPointCompleted, value); }
        }
        
        /// <remarks/>
        public event GetVipPayRemainPointCompletedEventHandler GetVipPayRemainPointCompleted {
            add { CombineCompletedHandler(ref getVipPayRemainPointCompleted, value); }
            remove { RemoveCompletedHandler(ref getVipPayRemainPointCompleted, value); }
        }
        
        /// <remarks/>
        public event InserGoodsFlowCompletedEventHandler InserGoodsFlowCompleted {
            add { CombineCompletedHandler(ref inserGoodsFlowCompleted, value); }
            remove { RemoveCompletedHandler(ref inserGoodsFlowCompleted, value); }
        }
        
        /// <remarks/>
        public event InserGoodsFlowWithMoneyCompletedEventHandler InserGoodsFlowWithMoneyCompleted {
            add { CombineCompletedHandler(ref inserGoodsFlowWithMoneyCompleted, value); }
            remove { RemoveCompletedHandler(ref inserGoodsFlowWithMoneyCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMBCompletedEventHandler SavCardAddAmtByRMBCompleted {
            // The recharge-related events below follow the same pattern, each touching only its
            // own field. A race on one event never retries work on another.
            add { CombineCompletedHandler(ref savCardAddAmtByRMBCompleted, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtByRMBCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMBForWeightCompletedEventHandler SavCardAddAmtByRMBForWeightCompleted {
            add { CombineCompletedHandler(ref savCardAddAmtByRMBForWeightCompleted, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtByRMBForWeightCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMBForWeightBySendCntCompletedEventHandler SavCardAddAmtByRMBForWeightBySendCntCompleted {
            add { CombineCompletedHandler(ref savCardAddAmtByRMBForWeightBySendCntCompleted, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtByRMBForWeightBySendCntCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMB1CompletedEventHandler SavCardAddAmtByRMB1Completed {
            add { CombineCompletedHandler(ref savCardAddAmtByRMB1Completed, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtByRMB1Completed, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtSPayCompletedEventHandler SavCardAddAmtSPayCompleted {
            add { CombineCompletedHandler(ref savCardAddAmtSPayCompleted, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtSPayCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByParamCompletedEventHandler SavCardAddAmtByParamCompleted {
            add { CombineCompletedHandler(ref savCardAddAmtByParamCompleted, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtByParamCompleted, value); }
        }
        
        /// <remarks/>
        public event GetSavFlowQueryCompletedEventHandler GetSavFlowQueryCompleted {
            add { CombineCompletedHandler(ref getSavFlowQueryCompleted, value); }
            remove { RemoveCompletedHandler(ref getSavFlowQueryCompleted, value); }
        }
        
        /// <remarks/>
        public event SaveVASProjectFlowCompletedEventHandler SaveVASProjectFlowCompleted {
            add { CombineCompletedHandler(ref saveVASProjectFlowCompleted, value); }
            remove { RemoveCompletedHandler(ref saveVASProjectFlowCompleted, value); }
        }
        
        /// <remarks/>
        public event SaveRentProjectFlowCompletedEventHandler SaveRentProjectFlowCompleted {
            add { CombineCompletedHandler(ref saveRentProjectFlowCompleted, value); }
            remove { RemoveCompletedHandler(ref saveRentProjectFlowCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtSPayNewCompletedEventHandler SavCardAddAmtSPayNewCompleted {
            add { CombineCompletedHandler(ref savCardAddAmtSPayNewCompleted, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtSPayNewCompleted, value); }
        }
        
        /// <remarks/>
        public event PaySendGWQAmtCompletedEventHandler PaySendGWQAmtCompleted {
            // Handlers are invoked from whatever code reads this field. Any subscription made
            // after that read is not called for that completion.
            add { CombineCompletedHandler(ref paySendGWQAmtCompleted, value); }
            remove { RemoveCompletedHandler(ref paySendGWQAmtCompleted, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMB2CompletedEventHandler SavCardAddAmtByRMB2Completed {
            add { CombineCompletedHandler(ref savCardAddAmtByRMB2Completed, value); }
            remove { RemoveCompletedHandler(ref savCardAddAmtByRMB2Completed, value); }
        }
        
        /// <remarks/>
        public event GetUsedRechargeTypeCompletedEventHandler GetUsedRechargeTypeCompleted {
            add { CombineCompletedHandler(ref getUsedRechargeTypeCompleted, value); }
            remove { RemoveCompletedHandler(ref getUsedRechargeTypeCompleted, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentAmtCompletedEventHandler GetRechargeSentAmtCompleted {
            add { CombineCompletedHandler(ref getRechargeSentAmtCompleted, value); }
            remove { RemoveCompletedHandler(ref getRechargeSentAmtCompleted, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentAccCompletedEventHandler GetRechargeSentAccCompleted {
            add { CombineCompletedHandler(ref getRechargeSentAccCompleted, value); }
            remove { RemoveCompletedHandler(ref getRechargeSentAccCompleted, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentCntCompletedEventHandler GetRechargeSentCntCompleted {
            add { CombineCompletedHandler(ref getRechargeSentCntCompleted, value); }
            remove { RemoveCompletedHandler(ref getRechargeSentCntCompleted, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentCompletedEventHandler GetRechargeSentCompleted {
            // Subscribing the same handler to several of these events keeps independent lists, and
            // removing it from one does not affect the others.
            add { CombineCompletedHandler(ref getRechargeSentCompleted, value); }
            remove { RemoveCompletedHandler(ref getRechargeSentCompleted, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentOldCompletedEventHandler GetRechargeSentOldCompleted {
            add { CombineCompletedHandler(ref getRechargeSentOldCompleted, value); }
            remove { RemoveCompletedHandler(ref getRechargeSentOldCompleted, value); }
        }
        
        /// <remarks/>
        public event GetSavingGrantCompletedEventHandler GetSavingGrantCompleted {
            add { CombineCompletedHandler(ref getSavingGrantCompleted, value); }
            remove { RemoveCompletedHandler(ref getSavingGrantCompleted, value); }
        }
        
        /// <remarks/>
        public event GetSavAmtCompletedEventHandler GetSavAmtCompleted {
            add { CombineCompletedHandler(ref getSavAmtCompleted, value); }
            remove { RemoveCompletedHandler(ref getSavAmtCompleted, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSetCompletedEventHandler GetRechargeSetCompleted {
            add { CombineCompletedHandler(ref getRechargeSetCompleted, value); }
            remove { RemoveCompletedHandler(ref getRechargeSetCompleted, value); }
        }
        
        /// <remarks/>
        public event GetSaveSetCompletedEventHandler GetSaveSetCompleted {
            // The last event uses the same atomic add as the rest.
            add { CombineCompletedHandler(ref getSaveSetCompleted, value); }
            // It also uses the same atomic remove, leaving its field null once its last handler is
            // removed.
            remove { RemoveCompletedHandler(ref getSaveSetCompleted, value); }
        }
    }
}
