/*
 * Gathers compile-time constants and enums for ScanForm: licence strings, server GUID strings,
 * numeric object status and notification ids, view ids, mail priority levels and document store
 * folder names. Nothing here holds state or needs a call order. Because const values are copied
 * into each caller when it is compiled, changing one takes effect only in code that is rebuilt
 * against the new value.
 */
using System;

namespace ScanForm {
    internal static class ServerConsts { 

		//	Public consts

		public const string quickPDFLicense = "<QUICKPDF_LICENSE_KEY>";
		public const string quickPDFLicense_8x = "<QUICKPDF_8X_LICENSE_KEY>";

		/// <summary>
		/// A value of -1, below every status, view and type id declared in this class.
		/// </summary>
		public const int NULL_ID = -1;

        /// <summary>
        /// GUIDs are kept as braced string literals rather than Guid values, so any match against
        /// them is a string comparison.
        /// </summary>
        public const string PRODUCTION_SERVER_GUID = "{DCC237C1-D722-4807-B42D-86800CE010A8}";
        public const string TEST_SERVER_GUID = "{D7EFEE3E-B142-4CAB-870D-F36CB55D80F3}";
        public const string DEVELOP_SERVER_GUID = "{A5EAB331-5F6E-480B-8624-3316DA7D06EE}";
        public const string BSDEPOT_SERVER_GUID = "{1947AFDD-7543-424A-BFA7-2F3100643C6B}";
        public const string BSDEPOTT_SERVER_GUID = "{76243840-6349-4293-80D7-5058E312CAFA}";
        public const string EPIBS_SERVER_GUID = "{B25CFE38-3CC0-46CC-A40E-8ACC564D526F}";
        public const string EPIBST_SERVER_GUID = "{F6C91CA5-1ECA-438F-8332-E9CC87EA8EDC}";
        public const string CRVP_SERVER_GUID = "{4EFB72AD-2D62-41F2-9162-558B8787F93E}";
        public const string FPMP_SERVER_GUID = "{7306243C-2476-4F33-8996-1A9A07F8CA5D}";

        public const int int_RecMsg_Nepotrjeno_ObjectStatusId = 443;
        public const int int_RecMsg_Poslano_ObjectStatusId = 442;
        public const int int_RecMsg_Preklicano_ObjectStatusId = 743;

        //* Secure Delivery Notification Options
        [Flags()]
        public enum SecureDeliveryNotificationOptions : int
        {
            None = 0,
            OnSuccess = 0x1,
            OnFailure = 0x2,
            Delay = 0x4,
            Never = 0x8000000 // hex for 134217728 for msgNotificationOptionsNever
        }

        /// <summary>
        /// Members 0 to 3 equal the int notification type ids below, so those ids cast straight to
        /// this enum.
        /// </summary>
        public enum NotificationType : int {
            NotificationType_i4 = 0,
            NotificationType_email = 1,
            NotificationType_sms = 2,
            NotificationType_dir = 3
        }

        public const int int_i4_NotificationTypeId = 0;
        public const int int_Email_NotificationTypeId = 1;
        public const int int_SMS_NotificationTypeId = 2;
        public const int int_File_NotificationTypeId = 3;
        /// <summary>
        /// No NotificationType member has the value 4, so casting this id gives an unnamed enum
        /// value.
        /// </summary>
        public const int int_Queue_NotificationTypeId = 4;

        /// <summary>
        /// Numbering starts at 1, so default(ObjectStatusType), which is 0, is not a named member.
        /// </summary>
        public enum ObjectStatusType : int
        {
			OBJECT_STATUS_TYPE_NONVALID = 1,
			OBJECT_STATUS_TYPE_READY = 2,
			OBJECT_STATUS_TYPE_PLAN = 3,
			OBJECT_STATUS_TYPE_DO = 4,
			OBJECT_STATUS_TYPE_CHECK = 5,
			OBJECT_STATUS_TYPE_ACT = 6,
			OBJECT_STATUS_TYPE_VERIFY = 7,
			OBJECT_STATUS_TYPE_FINISHED = 8,
			OBJECT_STATUS_TYPE_CANCELLED = 9,
			OBJECT_STATUS_TYPE_PAUSED = 10,
		}

        public const int int_Msg_Zakljucen_ObjectStatusId = 432;
        public const int int_Msg_VPripravi_ObjectStatusId = 431;
        public const int int_Msg_Pripravljeno_ObjectStatusId = 433;
        public const int int_Msg_VPosiljanju_ObjectStatusId = 1117;
        public const int ReadReceipt_ObjectStatusId = 742;
        public const int int_Msg_Uvozeno_ObjectStatusId = 1407;
        public const int int_Msg_Obdelano_ObjectStatusId = 1409;
        public const int int_Msg_NapakaPriObdelavi_ObjectStatusId = 1410;
        public const int int_RecMsg_VPripravi_ObjectStatusId = 742;

        /// <summary>
        /// Ids are cast to int where a plain number is needed.
        /// </summary>
        public enum ViewId : int {
            vwintMessage = 11001,		            //	vwintMessage
            vwintRecurrentMessage = 11002,	        //	vwintRecurrentMessage
            vwintEventType = 11005,                 //  vwintEventType
            vwintMessageOrder = 11006,              //  vwintMessageOrder
            vwintMessageOrderRec = 11007,           //  vwintMessageOrderRec
        }

        public enum SecureMailPriority : int {
            Normal = 0,                                                        // Normalna
            Low = 1,                                                           // Nizka
            High = 2                                                           // Visoka
        }

        /// <summary>
        /// Names of the document store's folders for sources, previews and RODocs.
        /// </summary>
        public const string DOCFILESTORE_SRC = "Sources";
        public const string DOCFILESTORE_PREV = "Previews";
        public const string DOCFILESTORE_RO = "RODocs";
    }
}
