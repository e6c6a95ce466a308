namespace eShop5POS.WebServicePosInfo {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Threading;
    
    
    public partial class PosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Lock-free add used by every event accessor below: builds a new invocation list from the
        /// value last read and publishes it only if the field still holds that value, so concurrent
        /// subscribers never overwrite each other's additions.
        /// </summary>
        private static void CombineCompletedHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                // T is constrained only to class, so the cast through object is what lets the
                // generic field be handed to Delegate.Combine; a non-delegate T would fail here at
                // run time with an invalid cast. A null field simply yields the added handler, and
                // a null value leaves the list unchanged.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // CompareExchange returns what the field held before the call; if that differs
                // from previous, another thread changed the field in between and the loop retries
                // with the newer list instead of discarding that thread's change.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// Lock-free counterpart to CombineCompletedHandler, with the same read, rebuild and
        /// compare-and-swap retry so removals and additions on other threads are not lost.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                // Delegate.Remove takes out only the last matching occurrence, so a handler added
                // twice must be removed twice; removing a handler that is not present leaves the
                // list as it was, and removing the last one leaves the field null.
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                // Delegates are immutable, so a thread that has already read the old list keeps
                // invoking that snapshot even after this swap succeeds; a handler just removed can
                // therefore still be called once.
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            } while (current != previous);
        }

        /// <remarks/>
        public event GetVipPayPointCompletedEventHandler GetVipPayPointCompleted {
            // Every event is backed by its own field, so a handler attached here is never invoked
            // for another operation's completion; the remove accessor must name the same field as
            // add or the handler cannot be detached.
            add { CombineCompletedHandler(ref cbc, value); }
            remove { RemoveCompletedHandler(ref cbc, value); }
        }
        
        /// <remarks/>
        public event GetVipPayRemainPointCompletedEventHandler GetVipPayRemainPointCompleted {
            add { CombineCompletedHandler(ref cbd, value); }
            remove { RemoveCompletedHandler(ref cbd, value); }
        }
        
        /// <remarks/>
        public event InserGoodsFlowCompletedEventHandler InserGoodsFlowCompleted {
            add { CombineCompletedHandler(ref cbe, value); }
            remove { RemoveCompletedHandler(ref cbe, value); }
        }
        
        /// <remarks/>
        public event InserGoodsFlowWithMoneyCompletedEventHandler InserGoodsFlowWithMoneyCompleted {
            add { CombineCompletedHandler(ref cbf, value); }
            remove { RemoveCompletedHandler(ref cbf, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMBCompletedEventHandler SavCardAddAmtByRMBCompleted {
            add { CombineCompletedHandler(ref cbg, value); }
            remove { RemoveCompletedHandler(ref cbg, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMBForWeightCompletedEventHandler SavCardAddAmtByRMBForWeightCompleted {
            add { CombineCompletedHandler(ref cbh, value); }
            remove { RemoveCompletedHandler(ref cbh, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMBForWeightBySendCntCompletedEventHandler SavCardAddAmtByRMBForWeightBySendCntCompleted {
            add { CombineCompletedHandler(ref cbi, value); }
            remove { RemoveCompletedHandler(ref cbi, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMB1CompletedEventHandler SavCardAddAmtByRMB1Completed {
            add { CombineCompletedHandler(ref cbj, value); }
            remove { RemoveCompletedHandler(ref cbj, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtSPayCompletedEventHandler SavCardAddAmtSPayCompleted {
            add { CombineCompletedHandler(ref cbk, value); }
            remove { RemoveCompletedHandler(ref cbk, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByParamCompletedEventHandler SavCardAddAmtByParamCompleted {
            add { CombineCompletedHandler(ref cbl, value); }
            remove { RemoveCompletedHandler(ref cbl, value); }
        }
        
        /// <remarks/>
        public event GetSavFlowQueryCompletedEventHandler GetSavFlowQueryCompleted {
            add { CombineCompletedHandler(ref cbm, value); }
            remove { RemoveCompletedHandler(ref cbm, value); }
        }
        
        /// <remarks/>
        public event SaveVASProjectFlowCompletedEventHandler SaveVASProjectFlowCompleted {
            add { CombineCompletedHandler(ref cbn, value); }
            remove { RemoveCompletedHandler(ref cbn, value); }
        }
        
        /// <remarks/>
        public event SaveRentProjectFlowCompletedEventHandler SaveRentProjectFlowCompleted {
            add { CombineCompletedHandler(ref cbo, value); }
            remove { RemoveCompletedHandler(ref cbo, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtSPayNewCompletedEventHandler SavCardAddAmtSPayNewCompleted {
            add { CombineCompletedHandler(ref cbp, value); }
            remove { RemoveCompletedHandler(ref cbp, value); }
        }
        
        /// <remarks/>
        public event PaySendGWQAmtCompletedEventHandler PaySendGWQAmtCompleted {
            add { CombineCompletedHandler(ref cbq, value); }
            remove { RemoveCompletedHandler(ref cbq, value); }
        }
        
        /// <remarks/>
        public event SavCardAddAmtByRMB2CompletedEventHandler SavCardAddAmtByRMB2Completed {
            add { CombineCompletedHandler(ref cbr, value); }
            remove { RemoveCompletedHandler(ref cbr, value); }
        }
        
        /// <remarks/>
        public event GetUsedRechargeTypeCompletedEventHandler GetUsedRechargeTypeCompleted {
            add { CombineCompletedHandler(ref cbs, value); }
            remove { RemoveCompletedHandler(ref cbs, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentAmtCompletedEventHandler GetRechargeSentAmtCompleted {
            add { CombineCompletedHandler(ref cbt, value); }
            remove { RemoveCompletedHandler(ref cbt, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentAccCompletedEventHandler GetRechargeSentAccCompleted {
            add { CombineCompletedHandler(ref cbu, value); }
            remove { RemoveCompletedHandler(ref cbu, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentCntCompletedEventHandler GetRechargeSentCntCompleted {
            add { CombineCompletedHandler(ref cbv, value); }
            remove { RemoveCompletedHandler(ref cbv, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentCompletedEventHandler GetRechargeSentCompleted {
            add { CombineCompletedHandler(ref cbw, value); }
            remove { RemoveCompletedHandler(ref cbw, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSentOldCompletedEventHandler GetRechargeSentOldCompleted {
            add { CombineCompletedHandler(ref cbx, value); }
            remove { RemoveCompletedHandler(ref cbx, value); }
        }
        
        /// <remarks/>
        public event GetSavingGrantCompletedEventHandler GetSavingGrantCompleted {
            add { CombineCompletedHandler(ref cby, value); }
            remove { RemoveCompletedHandler(ref cby, value); }
        }
        
        /// <remarks/>
        public event GetSavAmtCompletedEventHandler GetSavAmtCompleted {
            add { CombineCompletedHandler(ref cbz, value); }
            remove { RemoveCompletedHandler(ref cbz, value); }
        }
        
        /// <remarks/>
        public event GetRechargeSetCompletedEventHandler GetRechargeSetCompleted {
            // From here on the backing fields use the cc prefix instead of cb; each field is still
            // used by exactly one event.
            add { CombineCompletedHandler(ref cca, value); }
            remove { RemoveCompletedHandler(ref cca, value); }
        }
        
        /// <remarks/>
        public event GetSaveSetCompletedEventHandler GetSaveSetCompleted {
            add { CombineCompletedHandler(ref ccb, value); }
            remove { RemoveCompletedHandler(ref ccb, value); }
        }
    }
}
