/*
 * Defines the int-valued codes of a conversation-style communications interface. They cover
 * options passed to calls (allocate, send, receive, deallocate, sync level), the states a
 * conversation can be in, and the results a call reports. Nothing here runs; each enum only names
 * numbers the interface exchanges. Most enums carry [Flags], but their members are sequential
 * codes, not separate bits. So a value should be matched against one member at a time with ==, not
 * decomposed.
 */
using System;

namespace RENMETIX.Win32.CPIC
{
	[Flags()]
	public enum AllocateConfirm : int
	{
		CM_ALLOCATE_NO_CONFIRM		= 0,
		CM_ALLOCATE_CONFIRM			= 1
	}
	[Flags()]
	public enum BeginTransactionTypes : int
	{
		CM_BEGIN_IMPLICIT			= 0,
		CM_BEGIN_EXPLICIT			= 1
	}
	[Flags()]
	public enum ConfirmationUrgency : int
	{
		CM_CONFIRMATION_NOT_URGENT	= 0,
		CM_CONFIRMATION_URGENT		= 1
	}
	[Flags()]
	public enum ConversationQueueTypes : int
	{
		CM_INITIALIZATION_QUEUE		= 0,
		CM_SEND_QUEUE				= 1,
		CM_RECEIVE_QUEUE			= 2,
		CM_SEND_RECEIVE_QUEUE		= 3,
		CM_EXPEDITED_SEND_QUEUE		= 4,
		CM_EXPEDITED_RECEIVE_QUEUE	= 5
	}
	[Flags()]
	public enum ConversationSecurityTypes : int
	{
		CM_SECURITY_NONE			= 0,
		CM_SECURITY_SAME			= 1,
		CM_SECURITY_PROGRAM			= 2,
		CM_SECURITY_DISTRIBUTED	    = 3,
		CM_SECURITY_MUTUAL			= 4,
		CM_SECURITY_PROGRAM_STRONG	= 5,
		CM_SECURITY_SYSTEM			= 6
	}
	[Flags()]
	public enum ConversationStates : int
	{
		/// <summary>
		/// Numbering starts at 2. A state of 0 or 1 has no member, so it formats as a bare number.
		/// </summary>
		CM_INITIALIZE_STATE			= 2,
		CM_SEND_STATE				= 3,
		CM_RECEIVE_STATE			= 4,
		CM_SEND_PENDING_STATE		= 5,
		CM_CONFIRM_STATE			= 6,
		CM_CONFIRM_SEND_STATE		= 7,
		CM_CONFIRM_DEALLOCATE_STATE = 8,
		CM_DEFER_RECEIVE_STATE		= 9,
		CM_DEFER_DEALLOCATE_STATE	= 10,
		CM_SYNC_POINT_STATE			= 11,
		CM_SYNC_POINT_SEND_STATE	= 12,
		CM_SYNC_POINT_DEALLOCATE_STATE = 13,
		CM_INITIALIZE_INCOMING_STATE = 14,
		CM_SEND_ONLY_STATE			= 15,
		CM_RECEIVE_ONLY_STATE		= 16,
		CM_SEND_RECEIVE_STATE		= 17,
		CM_PREPARED_STATE			= 18
	}
	[Flags()]
	public enum ConversationTypes : int
	{
		CM_BASIC_CONVERSATION		= 0,
		CM_MAPPED_CONVERSATION		= 1
	}
	[Flags()]
	public enum DataReceivedTypes : int
	{
		CM_NO_DATA_RECEIVED			= 0,
		CM_DATA_RECEIVED			= 1,
		CM_COMPLETE_DATA_RECEIVED	= 2,
		CM_INCOMPLETE_DATA_RECEIVED = 3
	}
	/// <summary>
	/// This is the only enum in the file without [Flags]. An undefined value here formats as a
	/// plain number rather than as a list of names.
	/// </summary>
	public enum DeallocateTypes : int
	{
		CM_DEALLOCATE_SYNC_LEVEL	= 0,
		CM_DEALLOCATE_FLUSH			= 1,
		CM_DEALLOCATE_CONFIRM		= 2,
		CM_DEALLOCATE_ABEND			= 3
	}
	[Flags()]
	public enum DirectoryEncodingTypes : int
	{
		CM_DEFAULT_ENCODING			= 0,
		CM_UNICODE_ENCODING			= 1
	}
	[Flags()]
	public enum DirectorySyntaxTypes : int
	{
		CM_DEFAULT_SYNTAX			= 0,
		CM_DCE_SYNTAX				= 1,
		CM_XDS_SYNTAX				= 2,
		CM_NDS_SYNTAX				= 3
	}
	[Flags()]
	public enum ErrorDirectionTypes : int
	{
		CM_RECEIVE_ERROR			= 0,
		CM_SEND_ERROR				= 1
	}
	[Flags()]
	public enum FillTypes : int
	{
		CM_FILL_LL					= 0,
		CM_FILL_BUFFER				= 1
	}
	[Flags()]
	public enum JoinTransactionTypes : int
	{
		CM_JOIN_IMPLICIT			= 0,
		CM_JOIN_EXPLICIT			= 1
	}
	[Flags()]
	public enum PartnerIdScopeTypes : int
	{
		CM_EXPLICIT					= 0,
		CM_REFERENCE				= 1
	}
	[Flags()]
	public enum PartnerIdTypes : int
	{
		CM_DISTINGUISHED_NAME		= 0,
		CM_LOCAL_DISTINGUISHED_NAME	= 1,
		CM_PROGRAM_FUNCTION_ID		= 2,
		CM_OSI_TPSU_TITLE_OID		= 3,
		CM_PROGRAM_BINDING			= 4
	}
	[Flags()]
	public enum PrepareDataPermittedTypes : int
	{
		CM_PREPARE_DATA_NOT_PERMITTED	= 0,
		CM_PREPARE_DATA_PERMITTED		= 1
	}
	[Flags()]
	public enum PrepareToReceiveTypes : int
	{
		CM_PREP_TO_RECEIVE_SYNC_LEVEL	= 0,
		CM_PREP_TO_RECEIVE_FLUSH		= 1,
		CM_PREP_TO_RECEIVE_CONFIRM		= 2
	}
	[Flags()]
	public enum ProcessingModes : int
	{
		CM_BLOCKING						= 0,
		CM_NON_BLOCKING					= 1
	}
	[Flags()]
	public enum ReceiveType : int
	{
		CM_RECEIVE_AND_WAIT			= 0,
		CM_RECEIVE_IMMEDIATE		= 1
	}
	[Flags()]
	public enum RequestToSendReceivedTypes : int
	{
		/// <summary>
		/// These first two names share 0. Either name compares equal to a zero value, and
		/// formatting picks just one of them.
		/// </summary>
		CM_NO_CONTROL_INFO_RECEIVED		= 0,
		CM_REQ_TO_SEND_NOT_RECEIVED		= 0,
		CM_REQ_TO_SEND_RECEIVED			= 1,
		CM_ALLOCATE_CONFIRMED			= 2,
		CM_ALLOCATE_CONFIRMED_WITH_DATA	= 3,
		CM_ALLOCATE_REJECTED_WITH_DATA	= 4,
		CM_EXPEDITED_DATA_AVAILABLE		= 5,
		CM_RTS_RCVD_AND_EXP_DATA_AVAIL	= 6
	}
	[Flags()]
	public enum ReturnCodes : int
	{
		/// <summary>
		/// CM_OK is 0, so HasFlag(CM_OK) is true for every value; test success with == instead.
		/// Because of [Flags], a code with no member can format as a combination. For example, 29
		/// prints as "CM_ALLOCATE_FAILURE_NO_RETRY, CM_UNSUCCESSFUL", since 28 | 1 = 29.
		/// </summary>
		CM_OK							= 0,
		CM_ALLOCATE_FAILURE_NO_RETRY	= 1,
		CM_ALLOCATE_FAILURE_RETRY		= 2,
		CM_CONVERSATION_TYPE_MISMATCH	= 3,
		CM_PIP_NOT_SPECIFIED_CORRECTLY	= 5,
		CM_SECURITY_NOT_VALID			= 6,
		/// <summary>
		/// LU and SYS share 7, so a returned 7 equals both names.
		/// </summary>
		CM_SYNC_LVL_NOT_SUPPORTED_LU	= 7,
		CM_SYNC_LVL_NOT_SUPPORTED_SYS	= 7,
		CM_SYNC_LVL_NOT_SUPPORTED_PGM	= 8,
		CM_TPN_NOT_RECOGNIZED			= 9,
		CM_TP_NOT_AVAILABLE_NO_RETRY	= 10,
		CM_TP_NOT_AVAILABLE_RETRY		= 11,
		CM_DEALLOCATED_ABEND			= 17,
		CM_DEALLOCATED_NORMAL			= 18,
		CM_PARAMETER_ERROR				= 19,
		CM_PRODUCT_SPECIFIC_ERROR		= 20,
		CM_PROGRAM_ERROR_NO_TRUNC		= 21,
		CM_PROGRAM_ERROR_PURGING		= 22,
		CM_PROGRAM_ERROR_TRUNC			= 23,
		CM_PROGRAM_PARAMETER_CHECK		= 24,
		CM_PROGRAM_STATE_CHECK			= 25,
		CM_RESOURCE_FAILURE_NO_RETRY	= 26,
		CM_RESOURCE_FAILURE_RETRY		= 27,
		CM_UNSUCCESSFUL					= 28,
		/// <summary>
		/// Every member ending in _BO lies in the 130 to 137 block. None sits next to its non-_BO
		/// counterpart's value.
		/// </summary>
		CM_DEALLOCATED_ABEND_BO			= 130,
		CM_DEALLOCATED_ABEND_SVC		= 30,
		CM_DEALLOCATED_ABEND_TIMER		= 31,
		CM_SVC_ERROR_NO_TRUNC			= 32,
		CM_SVC_ERROR_PURGING			= 33,
		CM_SVC_ERROR_TRUNC				= 34,
		CM_OPERATION_INCOMPLETE			= 35,
		CM_SYSTEM_EVENT					= 36,
		CM_OPERATION_NOT_ACCEPTED		= 37,
		CM_CONVERSATION_ENDING			= 38,
		CM_SEND_RCV_MODE_NOT_SUPPORTED	= 39,
		CM_BUFFER_TOO_SMALL				= 40,
		CM_EXP_DATA_NOT_SUPPORTED		= 41,
		CM_DEALLOCATE_CONFIRM_REJECT	= 42,
		CM_ALLOCATION_ERROR				= 43,
		CM_RETRY_LIMIT_EXCEEDED			= 44,
		CM_NO_SECONDARY_INFORMATION		= 45,
		CM_SECURITY_NOT_SUPPORTED		= 46,
		CM_SECURITY_MUTUAL_FAILED		= 47,
		CM_CALL_NOT_SUPPORTED			= 48,
		CM_PARM_VALUE_NOT_SUPPORTED		= 49,
		CM_CONVERSATION_CANCELLED		= 53,
		CM_TAKE_BACKOUT					= 100,
		CM_DEALLOCATED_ABEND_SVC_BO		= 131,
		CM_DEALLOCATED_ABEND_TIMER_BO	= 132,
		CM_RESOURCE_FAIL_NO_RETRY_BO	= 133,
		CM_RESOURCE_FAILURE_RETRY_BO	= 134,
		CM_DEALLOCATED_NORMAL_BO		= 135,
		CM_CONV_DEALLOC_AFTER_SYNCPT	= 136,
		CM_INCLUDE_PARTNER_REJECT_BO	= 137
	}
	[Flags()]
	public enum ReturnControlTypes : int
	{
		CM_WHEN_SESSION_ALLOCATED	= 0,
		CM_IMMEDIATE				= 1,
		CM_WHEN_CONWINNER_ALLOCATED = 2,
		CM_WHEN_SESSION_FREE		= 3
	}
	[Flags()]
	public enum SendReceiveModes : int
	{
		CM_HALF_DUPLEX				= 0,
		CM_FULL_DUPLEX				= 1
	}
	[Flags()]
	public enum SendTypes : int
	{
		/// <summary>
		/// The send types are alternatives, not bits. OR-ing them yields another code:
		/// CM_SEND_AND_FLUSH | CM_SEND_AND_CONFIRM gives 3, which is CM_SEND_AND_PREP_TO_RECEIVE.
		/// </summary>
		CM_BUFFER_DATA				= 0,
		CM_SEND_AND_FLUSH			= 1,
		CM_SEND_AND_CONFIRM			= 2,
		CM_SEND_AND_PREP_TO_RECEIVE = 3,
		CM_SEND_AND_DEALLOCATE		= 4
	}
	[Flags()]
	public enum StatusReceivedTypes : int
	{
		CM_NO_STATUS_RECEIVED		= 0,
		CM_SEND_RECEIVED			= 1,
		CM_CONFIRM_RECEIVED			= 2,
		CM_CONFIRM_SEND_RECEIVED	= 3,
		CM_CONFIRM_DEALLOC_RECEIVED = 4,
		CM_TAKE_COMMIT				= 5,
		CM_TAKE_COMMIT_SEND			= 6,
		CM_TAKE_COMMIT_DEALLOCATE	= 7,
		CM_TAKE_COMMIT_DATA_OK		= 8,
		CM_TAKE_COMMIT_SEND_DATA_OK = 9,
		CM_TAKE_COMMIT_DEALLOC_DATA_OK = 10,
		CM_PREPARE_OK				= 11,
		CM_JOIN_TRANSACTION			= 12
	}
	[Flags()]
	public enum SyncLevels : int
	{
		/// <summary>
		/// CM_SYNC_POINT_NO_CONFIRM is 3, which equals CM_CONFIRM | CM_SYNC_POINT. A 3 therefore
		/// denotes this single level, not those two combined.
		/// </summary>
		CM_NONE				= 0,
		CM_CONFIRM			= 1,
		CM_SYNC_POINT		= 2,
		CM_SYNC_POINT_NO_CONFIRM = 3
	}
	[Flags()]
	public enum TransactionControlTypes : int
	{
		CM_CHAINED_TRANSACTIONS = 0,
		CM_UNCHAINED_TRANSACTIONS = 1
	}
}
