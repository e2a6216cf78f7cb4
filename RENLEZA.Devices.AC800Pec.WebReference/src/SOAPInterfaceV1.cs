/*
 * Exposes one completion event per asynchronous web method of this SOAP-over-HTTP client, each
 * with explicit add and remove accessors. Every accessor only combines or removes the caller's
 * handler on one private member of the class, from r for GetReleaseCompleted through at for
 * RebootIoCompleted, so subscribers never touch those members directly. No accessor depends on
 * another, so subscriptions can be made and dropped in any order.
 */
namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1
{
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class SOAPInterfaceV1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every accessor pair here has this shape, with add and remove bound to the same single
        /// member, so if either the event or the member is renamed, both accessors must change
        /// together.
        /// </summary>
        public event GetReleaseCompletedEventHandler GetReleaseCompleted {
            add {
                // Delegate combination appends value to the invocation list, so adding the same
                // handler twice makes it appear twice, and adding null leaves r unchanged.
                this.r += value;
            }
            remove {
                // Delegate subtraction removes only the last matching occurrence: after two adds
                // and one remove the handler is still attached once. Removing a handler that was
                // never added leaves r as it was, and removing the only handler leaves r null.
                this.r -= value;
            }
        }
        
        public event GetSoapInfoCompletedEventHandler GetSoapInfoCompleted {
            add {
                this.s += value;
            }
            remove {
                this.s -= value;
            }
        }
        
        public event MakeDirCompletedEventHandler MakeDirCompleted {
            add {
                this.t += value;
            }
            remove {
                this.t -= value;
            }
        }
        
        /// <summary>
        /// RebootCompleted writes u while RebootIoCompleted writes at, so a handler attached here
        /// is never attached to the I/O reboot event.
        /// </summary>
        public event RebootCompletedEventHandler RebootCompleted {
            add {
                this.u += value;
            }
            remove {
                this.u -= value;
            }
        }
        
        public event GetIPConfigCompletedEventHandler GetIPConfigCompleted {
            add {
                this.v += value;
            }
            remove {
                this.v -= value;
            }
        }
        
        public event GetResourceInfoCompletedEventHandler GetResourceInfoCompleted {
            add {
                this.w += value;
            }
            remove {
                this.w -= value;
            }
        }
        
        public event GetSystemTimeUTCCompletedEventHandler GetSystemTimeUTCCompleted {
            add {
                this.x += value;
            }
            remove {
                this.x -= value;
            }
        }
        
        /// <summary>
        /// The UTC getter and setter events store into x and y separately, so subscribing only here
        /// leaves GetSystemTimeUTCCompleted without that handler.
        /// </summary>
        public event SetSystemTimeUTCCompletedEventHandler SetSystemTimeUTCCompleted {
            add {
                this.y += value;
            }
            remove {
                this.y -= value;
            }
        }
        
        public event GetModuleInfoCompletedEventHandler GetModuleInfoCompleted {
            add {
                this.z += value;
            }
            remove {
                this.z -= value;
            }
        }
        
        public event GetControllerLoadCompletedEventHandler GetControllerLoadCompleted {
            add {
                this.aa += value;
            }
            remove {
                this.aa -= value;
            }
        }
        
        /// <summary>
        /// The V2 load event keeps its own member ab apart from aa, so code that moves from
        /// GetControllerLoad to GetControllerLoadV2 must subscribe again rather than rely on the
        /// earlier handler.
        /// </summary>
        public event GetControllerLoadV2CompletedEventHandler GetControllerLoadV2Completed {
            add {
                this.ab += value;
            }
            remove {
                this.ab -= value;
            }
        }
        
        public event GetWVUserEventsCompletedEventHandler GetWVUserEventsCompleted {
            add {
                this.ac += value;
            }
            remove {
                this.ac -= value;
            }
        }
        
        /// <summary>
        /// This V2 event likewise stores into ad, which is kept apart from ac.
        /// </summary>
        public event GetWVUserEventsV2CompletedEventHandler GetWVUserEventsV2Completed {
            add {
                this.ad += value;
            }
            remove {
                this.ad -= value;
            }
        }
        
        public event TriggerLoadMeasurementCompletedEventHandler TriggerLoadMeasurementCompleted {
            add {
                this.ae += value;
            }
            remove {
                this.ae -= value;
            }
        }
        
        public event ConfigLoadMeasurementDurationCompletedEventHandler ConfigLoadMeasurementDurationCompleted {
            add {
                this.af += value;
            }
            remove {
                this.af -= value;
            }
        }
        
        public event ConfigLoadMeasurementIntervalCompletedEventHandler ConfigLoadMeasurementIntervalCompleted {
            add {
                this.ag += value;
            }
            remove {
                this.ag -= value;
            }
        }
        
        public event FPGAReadCompletedEventHandler FPGAReadCompleted {
            add {
                this.ah += value;
            }
            remove {
                this.ah -= value;
            }
        }
        
        /// <summary>
        /// FPGA read and write completions are held in ah and ai respectively, so one handler meant
        /// for both must be added to each event.
        /// </summary>
        public event FPGAWriteCompletedEventHandler FPGAWriteCompleted {
            add {
                this.ai += value;
            }
            remove {
                this.ai -= value;
            }
        }
        
        public event GetApplicationInfoCompletedEventHandler GetApplicationInfoCompleted {
            add {
                this.aj += value;
            }
            remove {
                this.aj -= value;
            }
        }
        
        public event StopApplicationCompletedEventHandler StopApplicationCompleted {
            add {
                this.ak += value;
            }
            remove {
                this.ak -= value;
            }
        }
        
        public event ReadInfoBufferCompletedEventHandler ReadInfoBufferCompleted {
            add {
                this.al += value;
            }
            remove {
                this.al -= value;
            }
        }
        
        public event ClearInfoBufferCompletedEventHandler ClearInfoBufferCompleted {
            add {
                this.am += value;
            }
            remove {
                this.am -= value;
            }
        }
        
        public event ReadLogBufferCompletedEventHandler ReadLogBufferCompleted {
            add {
                this.an += value;
            }
            remove {
                this.an -= value;
            }
        }
        
        public event GetDeviceTypeCompletedEventHandler GetDeviceTypeCompleted {
            add {
                this.ao += value;
            }
            remove {
                this.ao -= value;
            }
        }
        
        public event GetDeviceTypeOfIoCompletedEventHandler GetDeviceTypeOfIoCompleted {
            add {
                this.ap += value;
            }
            remove {
                this.ap -= value;
            }
        }
        
        public event UpdateAndRebootIoCompletedEventHandler UpdateAndRebootIoCompleted {
            add {
                this.aq += value;
            }
            remove {
                this.aq -= value;
            }
        }
        
        /// <summary>
        /// CheckUpdateStatusCompleted is independent of UpdateAndRebootIoCompleted, because ar and
        /// aq are separate members.
        /// </summary>
        public event CheckUpdateStatusCompletedEventHandler CheckUpdateStatusCompleted {
            add {
                this.ar += value;
            }
            remove {
                this.ar -= value;
            }
        }
        
        public event RebootIoCompletedEventHandler RebootIoCompleted {
            add {
                this.at += value;
            }
            remove {
                // If this remove named a different member than the add above, unsubscribing would
                // leave the handler attached on at.
                this.at -= value;
            }
        }
    }
}
