/*
 * Provides the completion events of this SOAP client, one per asynchronous operation, each backed
 * by its own delegate field named au through bv. Every add and remove accessor runs the same loop
 * without a lock: it reads the field once, builds a new delegate with Delegate.Combine or
 * Delegate.Remove, and publishes it with Interlocked.CompareExchange only if the field still holds
 * the value it read. If another thread changed the field in between, the loop retries from the
 * value CompareExchange returned. Events never share a field, so changes to one event do not
 * contend with changes to another. Subscribing and unsubscribing need no particular call order.
 */
namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class SOAPInterfaceV1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// These accessors never assign au directly; every change goes through a compare-and-swap
        /// loop. Every event below uses the same loop and differs only in its delegate type and the
        /// field it swaps, so a change to the loop's logic has to be made in all of them.
        /// </summary>
        public event GetCompleteDataCompletedEventHandler GetCompleteDataCompleted {
            add {
                // au is read once, before the loop. Later passes reuse the value that
                // CompareExchange returns, which is what the field held when the swap failed, so
                // the loop needs no second read.
                GetCompleteDataCompletedEventHandler handler = this.au;
                GetCompleteDataCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Delegate.Combine returns a new multicast delegate with value appended to the
                    // end of the invocation list and leaves handler2 unchanged. It returns
                    // Delegate, hence the cast. When handler2 is null the result is value itself;
                    // when value is null the result is handler2, so the swap writes back the same
                    // reference and nothing changes.
                    GetCompleteDataCompletedEventHandler handler3 = ((GetCompleteDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange stores handler3 only if au still refers to handler2, and it
                    // always returns what au held before the call. Example: this thread reads H1
                    // and builds H1+A, while another thread stores H1+B. The call then returns
                    // H1+B without writing, the loop retries from H1+B and stores H1+B+A, so
                    // neither subscription is lost.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.au, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            // Removal swaps the same field as the add loop. When an add and a remove race on au,
            // whichever CompareExchange lands first wins, and the other one retries against the
            // new list.
            remove {
                GetCompleteDataCompletedEventHandler handler = this.au;
                GetCompleteDataCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Delegate.Remove deletes the last occurrence of value's invocation list from
                    // handler2 and returns a new delegate. If value is null or was never
                    // subscribed, it returns handler2 unchanged. Removing the only remaining
                    // handler returns null.
                    GetCompleteDataCompletedEventHandler handler3 = ((GetCompleteDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // The loop exits on reference identity, which is the same test CompareExchange
                    // performs. The delegate == operator compares targets and methods instead, so
                    // it could end the loop when the field held an equal but distinct list that
                    // was never written.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.au, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// Subscribing the same handler twice appends it twice, so it runs twice each time the
        /// event is raised. One unsubscribe then removes only one copy, and a second unsubscribe is
        /// needed to detach it fully.
        /// </summary>
        public event GetScanDataCompletedEventHandler GetScanDataCompleted {
            add {
                // A stale read of av costs only one extra pass. CompareExchange compares against
                // the live field and returns its current content for the retry.
                GetScanDataCompletedEventHandler handler = this.av;
                GetScanDataCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    GetScanDataCompletedEventHandler handler3 = ((GetScanDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The loop repeats only while other threads keep changing av between this
                    // thread's read and its swap. Every failed pass means some other thread's swap
                    // succeeded, so the group as a whole always makes progress.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.av, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            // Unsubscribing a handler that was never added still runs one CompareExchange. That
            // call writes the same reference back, and the loop exits after a single pass.
            remove {
                GetScanDataCompletedEventHandler handler = this.av;
                GetScanDataCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Remove matches value's invocation list as a whole. If value is itself a
                    // combination such as A+B, only a contiguous A+B run inside handler2 is
                    // removed, not A and B separately wherever they appear.
                    GetScanDataCompletedEventHandler handler3 = ((GetScanDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.av, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// Delegates are immutable, so a thread that read aw before a swap keeps the list it read.
        /// Combine and Remove build new objects and never change handler2 in place.
        /// </summary>
        public event FPGAProgramCompletedEventHandler FPGAProgramCompleted {
            add {
                FPGAProgramCompletedEventHandler handler = this.aw;
                FPGAProgramCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Handlers accumulate in the order they are subscribed, so the newest
                    // subscriber to this event is placed last in the invocation list built here.
                    FPGAProgramCompletedEventHandler handler3 = ((FPGAProgramCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Without the retry, two concurrent adds could both combine onto the same read
                    // value. The later plain store would then discard the earlier subscriber
                    // without any error.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.aw, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                FPGAProgramCompletedEventHandler handler = this.aw;
                FPGAProgramCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Example for Remove: if aw holds A+B+A and value is A, the result is A+B. The
                    // last A is the one dropped, and the first A is kept.
                    FPGAProgramCompletedEventHandler handler3 = ((FPGAProgramCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.aw, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// The accessors take no lock, so subscribing or unsubscribing never blocks the caller.
        /// Under contention, the cost is one more Combine or Remove and one more CompareExchange
        /// per retry.
        /// </summary>
        public event ResetSignalSaverSODataCompletedEventHandler ResetSignalSaverSODataCompleted {
            add {
                ResetSignalSaverSODataCompletedEventHandler handler = this.ax;
                ResetSignalSaverSODataCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Each pass allocates a new delegate. The delegates built on failed passes are
                    // never published and are left for the garbage collector.
                    ResetSignalSaverSODataCompletedEventHandler handler3 = ((ResetSignalSaverSODataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // handler2 always holds the exact reference the next CompareExchange compares
                    // against, which is why it is refreshed from handler at the top of each pass
                    // rather than from ax.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ax, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ResetSignalSaverSODataCompletedEventHandler handler = this.ax;
                ResetSignalSaverSODataCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // When value is not in ax, the result is the same object as handler2. The swap
                    // then succeeds trivially and ax keeps its identity.
                    ResetSignalSaverSODataCompletedEventHandler handler3 = ((ResetSignalSaverSODataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ax, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// This event's field ay is swapped only by this pair of accessors, so contention on
        /// ClearEventBufferCompleted never delays subscriptions to the other events.
        /// </summary>
        public event ClearEventBufferCompletedEventHandler ClearEventBufferCompleted {
            add {
                ClearEventBufferCompletedEventHandler handler = this.ay;
                ClearEventBufferCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Adding a handler whose type matches the event always succeeds. Combine has
                    // nothing to reject here, because value and handler2 share the declared
                    // delegate type.
                    ClearEventBufferCompletedEventHandler handler3 = ((ClearEventBufferCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ay, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            // After the last handler is removed, ay holds null. A later add then starts from null,
            // and Combine returns value alone.
            remove {
                ClearEventBufferCompletedEventHandler handler = this.ay;
                ClearEventBufferCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    ClearEventBufferCompletedEventHandler handler3 = ((ClearEventBufferCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ay, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// The loop's only exit is a swap that succeeds. So when add returns, value is in the
        /// published az, unless a concurrent remove took it out later.
        /// </summary>
        public event ReadEventBufferCompletedEventHandler ReadEventBufferCompleted {
            add {
                ReadEventBufferCompletedEventHandler handler = this.az;
                ReadEventBufferCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    ReadEventBufferCompletedEventHandler handler3 = ((ReadEventBufferCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // If az changed between the read and this call, nothing is written. The
                    // returned reference becomes the starting point of the next pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.az, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ReadEventBufferCompletedEventHandler handler = this.az;
                ReadEventBufferCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A handler added by another thread after this thread's read is kept. The
                    // failed swap forces Remove to run again on the list that already contains it.
                    ReadEventBufferCompletedEventHandler handler3 = ((ReadEventBufferCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.az, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// The same add-and-retry loop guards ba. Subscribers to the V11 variant and to
        /// ReadEventBufferCompleted live in separate fields, so each subscriber receives only the
        /// completions of the event it subscribed to.
        /// </summary>
        public event ReadEventBufferV11CompletedEventHandler ReadEventBufferV11Completed {
            add {
                ReadEventBufferV11CompletedEventHandler handler = this.ba;
                ReadEventBufferV11CompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Combine with a multicast value, such as A+B, appends both entries in order.
                    // Example: ba holding C becomes C+A+B.
                    ReadEventBufferV11CompletedEventHandler handler3 = ((ReadEventBufferV11CompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ba, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ReadEventBufferV11CompletedEventHandler handler = this.ba;
                ReadEventBufferV11CompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A later Remove with the same A+B instance finds that run at the end of C+A+B
                    // and returns C.
                    ReadEventBufferV11CompletedEventHandler handler3 = ((ReadEventBufferV11CompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ba, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// Accessors for NewEventsAvailableCompleted follow the identical loop on bb. A subscriber
        /// added while a raise is in progress on another thread may or may not be seen by that
        /// raise, depending on which value of bb it read.
        /// </summary>
        public event NewEventsAvailableCompletedEventHandler NewEventsAvailableCompleted {
            add {
                NewEventsAvailableCompletedEventHandler handler = this.bb;
                NewEventsAvailableCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // The cast cannot fail, because Combine of two delegates of this type yields
                    // this type or null.
                    NewEventsAvailableCompletedEventHandler handler3 = ((NewEventsAvailableCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bb, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                // The first read of bb happens outside the loop, so each retry costs one Remove
                // and one CompareExchange, with no additional field read.
                NewEventsAvailableCompletedEventHandler handler = this.bb;
                NewEventsAvailableCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    NewEventsAvailableCompletedEventHandler handler3 = ((NewEventsAvailableCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bb, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// ReadEventListCompleted is handled the same way on bc. The add and remove accessors for
        /// one event always target the same field, which keeps the pair symmetric.
        /// </summary>
        public event ReadEventListCompletedEventHandler ReadEventListCompleted {
            add {
                ReadEventListCompletedEventHandler handler = this.bc;
                ReadEventListCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    ReadEventListCompletedEventHandler handler3 = ((ReadEventListCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Example with no contention: bc holds null, and handler3 is value.
                    // CompareExchange finds null, stores value, returns null, and the loop exits
                    // after one pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bc, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ReadEventListCompletedEventHandler handler = this.bc;
                ReadEventListCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // When A is subscribed once and removed, handler3 is null. The swap stores
                    // null, and bc is back to its empty state.
                    ReadEventListCompletedEventHandler handler3 = ((ReadEventListCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bc, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }

        /// <summary>
        /// The V11 list event swaps bd, which is separate from ReadEventListCompleted's field, so
        /// the two can be subscribed independently and concurrently.
        /// </summary>
        public event ReadEventListV11CompletedEventHandler ReadEventListV11Completed {
            add {
                ReadEventListV11CompletedEventHandler handler = this.bd;
                ReadEventListV11CompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    ReadEventListV11CompletedEventHandler handler3 = ((ReadEventListV11CompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Two threads adding different handlers at once both end up in bd. The loser
                    // of the first swap rebuilds its list from the winner's result.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bd, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ReadEventListV11CompletedEventHandler handler = this.bd;
                ReadEventListV11CompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A remove racing an add of the same handler has two outcomes. If the add
                    // lands first, the remove takes that copy out. If the remove lands first, it
                    // finds nothing and the add then stores the handler.
                    ReadEventListV11CompletedEventHandler handler3 = ((ReadEventListV11CompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bd, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// GetPendingEventsCompleted uses be with the same compare-and-swap discipline, so every
        /// write to be in these accessors is an atomic reference swap.
        /// </summary>
        public event GetPendingEventsCompletedEventHandler GetPendingEventsCompleted {
            add {
                GetPendingEventsCompletedEventHandler handler = this.be;
                GetPendingEventsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    GetPendingEventsCompletedEventHandler handler3 = ((GetPendingEventsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange acts as a full memory fence, so a successful swap publishes
                    // the fully built handler3 to other threads reading be.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.be, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                GetPendingEventsCompletedEventHandler handler = this.be;
                GetPendingEventsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Remove does nothing to other handlers in be; only the last matching
                    // occurrence of value is taken out of the list.
                    GetPendingEventsCompletedEventHandler handler3 = ((GetPendingEventsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.be, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// This is the V11 counterpart on bf. Its handlers are independent of
        /// GetPendingEventsCompleted's list on be.
        /// </summary>
        public event GetPendingEventsV11CompletedEventHandler GetPendingEventsV11Completed {
            add {
                GetPendingEventsV11CompletedEventHandler handler = this.bf;
                GetPendingEventsV11CompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    GetPendingEventsV11CompletedEventHandler handler3 = ((GetPendingEventsV11CompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The comparison uses the reference in handler2, not a fresh read of bf, so an
                    // update made after the read is detected and retried, never overwritten.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bf, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                GetPendingEventsV11CompletedEventHandler handler = this.bf;
                GetPendingEventsV11CompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Removing value from a list that holds only other handlers yields handler2
                    // itself, and the loop ends after the first swap.
                    GetPendingEventsV11CompletedEventHandler handler3 = ((GetPendingEventsV11CompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bf, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// Trigger-channel completions are guarded the same way through bg. Handlers here run in
        /// the order the add accessor appended them.
        /// </summary>
        public event GetTransRecTriggerChannelCompletedEventHandler GetTransRecTriggerChannelCompleted {
            add {
                GetTransRecTriggerChannelCompletedEventHandler handler = this.bg;
                GetTransRecTriggerChannelCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A null value leaves bg as it was, because Combine returns handler2 when
                    // value is null.
                    GetTransRecTriggerChannelCompletedEventHandler handler3 = ((GetTransRecTriggerChannelCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bg, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                GetTransRecTriggerChannelCompletedEventHandler handler = this.bg;
                GetTransRecTriggerChannelCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Unsubscribing with a different delegate instance that wraps the same method
                    // and target still removes the handler, because Remove matches by delegate
                    // equality, not by instance identity.
                    GetTransRecTriggerChannelCompletedEventHandler handler3 = ((GetTransRecTriggerChannelCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bg, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// ListTransRecsCompleted swaps bh. As in every event here, the loop may run several times
        /// under contention but publishes exactly once.
        /// </summary>
        public event ListTransRecsCompletedEventHandler ListTransRecsCompleted {
            add {
                ListTransRecsCompletedEventHandler handler = this.bh;
                ListTransRecsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    ListTransRecsCompletedEventHandler handler3 = ((ListTransRecsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Example: two adds of A and B start from empty bh. One stores A, the other's
                    // swap fails and returns A, and its retry stores A+B.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bh, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ListTransRecsCompletedEventHandler handler = this.bh;
                ListTransRecsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Example: bh holds A+B and this thread removes A while another removes B. One
                    // swap stores B or A, and the retry on that value leaves null.
                    ListTransRecsCompletedEventHandler handler3 = ((ListTransRecsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bh, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// ConfigureTransRecStdCompleted on bi and ConfigureTransRecCfgCompleted on bj are separate
        /// fields, so handlers for one configure call never see completions of the other.
        /// </summary>
        public event ConfigureTransRecStdCompletedEventHandler ConfigureTransRecStdCompleted {
            add {
                ConfigureTransRecStdCompletedEventHandler handler = this.bi;
                ConfigureTransRecStdCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // handler3 is built outside any lock and only becomes visible when
                    // CompareExchange succeeds. Partial results are never stored in bi.
                    ConfigureTransRecStdCompletedEventHandler handler3 = ((ConfigureTransRecStdCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bi, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ConfigureTransRecStdCompletedEventHandler handler = this.bi;
                ConfigureTransRecStdCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // If bi changed since the read, this Remove result is discarded and rebuilt
                    // from the current value.
                    ConfigureTransRecStdCompletedEventHandler handler3 = ((ConfigureTransRecStdCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bi, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// The Cfg variant runs the same loop on bj. Adding and removing a handler on this event
        /// leaves bj referring to an equal list, though not necessarily the same object as before.
        /// </summary>
        public event ConfigureTransRecCfgCompletedEventHandler ConfigureTransRecCfgCompleted {
            add {
                ConfigureTransRecCfgCompletedEventHandler handler = this.bj;
                ConfigureTransRecCfgCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Each successful add grows bj's invocation list by the length of value's
                    // list. Adding a two-entry value to a three-entry list gives five entries.
                    ConfigureTransRecCfgCompletedEventHandler handler3 = ((ConfigureTransRecCfgCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bj, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ConfigureTransRecCfgCompletedEventHandler handler = this.bj;
                ConfigureTransRecCfgCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Example: bj holds X+Y. Removing Z yields X+Y unchanged, while removing Y
                    // yields X.
                    ConfigureTransRecCfgCompletedEventHandler handler3 = ((ConfigureTransRecCfgCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bj, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// ReadTransRecRamCompleted uses bk, and ReadTransRecFileCompleted uses bl. Each pair of
        /// accessors touches only its own field.
        /// </summary>
        public event ReadTransRecRamCompletedEventHandler ReadTransRecRamCompleted {
            add {
                ReadTransRecRamCompletedEventHandler handler = this.bk;
                ReadTransRecRamCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // When bk already holds handlers, Combine copies them into a new list followed
                    // by value. The old list stays valid for any thread still holding it.
                    ReadTransRecRamCompletedEventHandler handler3 = ((ReadTransRecRamCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bk, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ReadTransRecRamCompletedEventHandler handler = this.bk;
                ReadTransRecRamCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    ReadTransRecRamCompletedEventHandler handler3 = ((ReadTransRecRamCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // A failed swap leaves bk untouched, and this pass's handler3 is simply
                    // dropped.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bk, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// The loop guarding bl has the same exit rule: it leaves only when the reference it read
        /// is still the one in bl at the moment of the swap.
        /// </summary>
        public event ReadTransRecFileCompletedEventHandler ReadTransRecFileCompleted {
            add {
                ReadTransRecFileCompletedEventHandler handler = this.bl;
                ReadTransRecFileCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Repeated subscriptions of the same handler to this event grow bl by one
                    // entry each, with no deduplication.
                    ReadTransRecFileCompletedEventHandler handler3 = ((ReadTransRecFileCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bl, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ReadTransRecFileCompletedEventHandler handler = this.bl;
                ReadTransRecFileCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // With bl holding A+A, one Remove of A yields A. The handler stays attached
                    // until a second Remove.
                    ReadTransRecFileCompletedEventHandler handler3 = ((ReadTransRecFileCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bl, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// ClearTransRecCompleted swaps bm. Any number of threads may add or remove concurrently,
        /// and the final list reflects every operation whose swap succeeded.
        /// </summary>
        public event ClearTransRecCompletedEventHandler ClearTransRecCompleted {
            add {
                ClearTransRecCompletedEventHandler handler = this.bm;
                ClearTransRecCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Combine never returns null when value is non-null, so after a successful add
                    // bm is non-null.
                    ClearTransRecCompletedEventHandler handler3 = ((ClearTransRecCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bm, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ClearTransRecCompletedEventHandler handler = this.bm;
                ClearTransRecCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // The result is null only when value's list made up all of handler2.
                    ClearTransRecCompletedEventHandler handler3 = ((ClearTransRecCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bm, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// DeleteTransRecFilesCompleted on bn follows the identical pattern. Adding and removing
        /// are independent of any pending asynchronous call.
        /// </summary>
        public event DeleteTransRecFilesCompletedEventHandler DeleteTransRecFilesCompleted {
            add {
                DeleteTransRecFilesCompletedEventHandler handler = this.bn;
                DeleteTransRecFilesCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Retries recompute Combine from the newest value, so a subscription is never
                    // appended to an outdated list.
                    DeleteTransRecFilesCompletedEventHandler handler3 = ((DeleteTransRecFilesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bn, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                DeleteTransRecFilesCompletedEventHandler handler = this.bn;
                DeleteTransRecFilesCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A handler removed here may still be invoked by a raise that read bn before
                    // this swap, because that raise holds the earlier list.
                    DeleteTransRecFilesCompletedEventHandler handler3 = ((DeleteTransRecFilesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bn, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// TriggerTransRecCompleted uses bo. Its accessors have the same guarantees as the rest:
        /// atomic publication and no lost updates.
        /// </summary>
        public event TriggerTransRecCompletedEventHandler TriggerTransRecCompleted {
            add {
                TriggerTransRecCompletedEventHandler handler = this.bo;
                TriggerTransRecCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Example: bo holds A, and value is A. The result is A+A, so A runs twice.
                    TriggerTransRecCompletedEventHandler handler3 = ((TriggerTransRecCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bo, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                TriggerTransRecCompletedEventHandler handler = this.bo;
                TriggerTransRecCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // When value is null, Remove returns handler2, and the swap succeeds without
                    // changing bo.
                    TriggerTransRecCompletedEventHandler handler3 = ((TriggerTransRecCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bo, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// CancelTransRecCompleted uses bp. Nothing ties its subscriptions to
        /// TriggerTransRecCompleted's, although the operations are related.
        /// </summary>
        public event CancelTransRecCompletedEventHandler CancelTransRecCompleted {
            add {
                CancelTransRecCompletedEventHandler handler = this.bp;
                CancelTransRecCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // The first pass usually succeeds. A retry happens only if bp was written
                    // between the read and this call.
                    CancelTransRecCompletedEventHandler handler3 = ((CancelTransRecCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bp, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                CancelTransRecCompletedEventHandler handler = this.bp;
                CancelTransRecCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A list that had A added three times needs three removals of A before bp
                    // returns to its earlier state.
                    CancelTransRecCompletedEventHandler handler3 = ((CancelTransRecCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bp, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// GetSignalValuesCompleted on bq and GetSignalValuesShortCompleted on br are distinct
        /// lists, so each handler receives only the completion kind it subscribed to.
        /// </summary>
        public event GetSignalValuesCompletedEventHandler GetSignalValuesCompleted {
            add {
                GetSignalValuesCompletedEventHandler handler = this.bq;
                GetSignalValuesCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Combine preserves the existing order in bq and adds value at the end, so
                    // earlier subscribers run first.
                    GetSignalValuesCompletedEventHandler handler3 = ((GetSignalValuesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bq, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                GetSignalValuesCompletedEventHandler handler = this.bq;
                GetSignalValuesCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Remove searches from the end of bq's list, which is why the most recently
                    // added duplicate is the one removed.
                    GetSignalValuesCompletedEventHandler handler3 = ((GetSignalValuesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bq, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// The Short variant's accessors swap br with the same lock-free loop. A contended add
        /// retries until its handler is part of the published list.
        /// </summary>
        public event GetSignalValuesShortCompletedEventHandler GetSignalValuesShortCompleted {
            add {
                GetSignalValuesShortCompletedEventHandler handler = this.br;
                GetSignalValuesShortCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // An empty br with a non-null value simply becomes value after the first
                    // successful swap.
                    GetSignalValuesShortCompletedEventHandler handler3 = ((GetSignalValuesShortCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.br, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                GetSignalValuesShortCompletedEventHandler handler = this.br;
                GetSignalValuesShortCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // If br is null, Remove returns null, the swap writes null over null, and the
                    // loop exits.
                    GetSignalValuesShortCompletedEventHandler handler3 = ((GetSignalValuesShortCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.br, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// GetAllSignalsCompleted on bs uses the same loop. Callers may subscribe from any thread,
        /// before or after starting the operation.
        /// </summary>
        public event GetAllSignalsCompletedEventHandler GetAllSignalsCompleted {
            add {
                GetAllSignalsCompletedEventHandler handler = this.bs;
                GetAllSignalsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Example: bs holds H and value is H+K. The result is H+H+K.
                    GetAllSignalsCompletedEventHandler handler3 = ((GetAllSignalsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bs, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                GetAllSignalsCompletedEventHandler handler = this.bs;
                GetAllSignalsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Removing H+K from H+H+K matches the trailing run and leaves H.
                    GetAllSignalsCompletedEventHandler handler3 = ((GetAllSignalsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bs, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// StoreSignalsCompleted keeps its handlers in bt. Like every event here, the add and
        /// remove loops have no side effect other than the final swap.
        /// </summary>
        public event StoreSignalsCompletedEventHandler StoreSignalsCompleted {
            add {
                StoreSignalsCompletedEventHandler handler = this.bt;
                StoreSignalsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Combine allocates a fresh list each pass. Under heavy contention on bt, this
                    // can repeat once per competing writer.
                    StoreSignalsCompletedEventHandler handler3 = ((StoreSignalsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bt, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                StoreSignalsCompletedEventHandler handler = this.bt;
                StoreSignalsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // A remove that races several adds still removes exactly one matching
                    // occurrence from whichever list it finally swaps.
                    StoreSignalsCompletedEventHandler handler3 = ((StoreSignalsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bt, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// SetSignalValuesCompleted on bu uses the same accessors. Writes to signals and reads of
        /// them complete through separate events and separate fields.
        /// </summary>
        public event SetSignalValuesCompletedEventHandler SetSignalValuesCompleted {
            add {
                SetSignalValuesCompletedEventHandler handler = this.bu;
                SetSignalValuesCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // When bu's read value is current, this Combine result is stored on the first
                    // pass.
                    SetSignalValuesCompletedEventHandler handler3 = ((SetSignalValuesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bu, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                SetSignalValuesCompletedEventHandler handler = this.bu;
                SetSignalValuesCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // handler3 from Remove is null only when bu held nothing except value's list.
                    SetSignalValuesCompletedEventHandler handler3 = ((SetSignalValuesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bu, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
        
        /// <summary>
        /// ListTrendRecsCompleted on bv is handled the same way as the other completion events.
        /// </summary>
        public event ListTrendRecsCompletedEventHandler ListTrendRecsCompleted {
            add {
                ListTrendRecsCompletedEventHandler handler = this.bv;
                ListTrendRecsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // The result of Combine here becomes the new bv only if no other thread
                    // swapped bv since the read.
                    ListTrendRecsCompletedEventHandler handler3 = ((ListTrendRecsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bv, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
            remove {
                ListTrendRecsCompletedEventHandler handler = this.bv;
                ListTrendRecsCompletedEventHandler handler2;
                do {
                    handler2 = handler;
                    // Removing a handler from bv that is present once leaves the other handlers in
                    // their original order.
                    ListTrendRecsCompletedEventHandler handler3 = ((ListTrendRecsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bv, handler3, handler2);
                }
                while ((object.ReferenceEquals(handler, handler2) == false));
            }
        }
    }
}
