/*
 * Plain data classes describing PlayStream event payloads for title-level changes, plus the
 * records nested in them. The six event classes extend PlayStreamEventBase and only add fields.
 * The Serializable records hold nested data; for example, ExecuteCloudScriptResult carries a list
 * of LogStatement and a ScriptExecutionError. Nullable enum, number and date fields let an absent
 * value stay null instead of defaulting to zero.
 */
using System;
using System.Collections.Generic;

namespace PlayFab.PlayStreamModels
{
	public class TitleNewsUpdatedEventData : PlayStreamEventBase
	{
		public string NewsId;
		public string NewsTitle;
		public DateTime DateCreated;
		public NewsStatus? Status;
	}

	public class TitlePublishedCloudScriptEventData : PlayStreamEventBase
	{
		public int Revision;
		public string UserId;
		public string DeveloperId;
	}

	/// <summary>
	/// Pairs each previous level, price and value with its new counterpart, so a change is the
	/// difference between each pair.
	/// </summary>
	public class TitleRequestedLimitChangeEventData : PlayStreamEventBase
	{
		public string LimitId;
		public string LimitDisplayName;
		public MetricUnit? Unit;
		public string TransactionId;
		public string PreviousLevelName;
		public double? PreviousPriceUSD;
		public double? PreviousValue;
		public string LevelName;
		public double? PriceUSD;
		public double? Value;
		public string UserId;
		public string DeveloperId;
	}

	/// <summary>
	/// Combines a NameId naming the task with the full execution result of the function it ran.
	/// </summary>
	public class TitleScheduledCloudScriptExecutedEventData : PlayStreamEventBase
	{
		public NameId ScheduledTask;
		public string FunctionName;
		public ExecuteCloudScriptResult CloudScriptExecutionResult;
	}

	/// <summary>
	/// The reset interval and reset time are both nullable, so a version change without a scheduled
	/// reset leaves them null.
	/// </summary>
	public class TitleStatisticVersionChangedEventData : PlayStreamEventBase
	{
		public string StatisticName;
		public uint StatisticVersion;
		public StatisticResetIntervalOption? ScheduledResetInterval;
		public DateTime? ScheduledResetTime;
	}

	/// <summary>
	/// Deleted marks removal of the store identified by StoreId within CatalogVersion.
	/// </summary>
	public class TitleStoreUpdatedEventData : PlayStreamEventBase
	{
		public string CatalogVersion;
		public string StoreId;
		public bool Deleted;
		public string UserId;
		public string DeveloperId;
	}

	[Serializable]
	public class CouponGrantedInventoryItem
	{
		public string InstanceId;
		public string ItemId;
		public string CatalogVersion;
	}

	[Serializable]
	public class LogStatement
	{
		public string Level;
		public string Message;
		/// <summary>
		/// Typed as object, so any payload shape can be attached.
		/// </summary>
		public object Data;
	}

	[Serializable]
	public class ScriptExecutionError
	{
		public string Error;
		public string Message;
		public string StackTrace;
	}

	/// <summary>
	/// FunctionResult is untyped, while the cost counters record time, memory and request counts
	/// for one run.
	/// </summary>
	[Serializable]
	public class ExecuteCloudScriptResult
	{
		public string FunctionName;
		public int Revision;
		public object FunctionResult;
		public List<LogStatement> Logs;
		public double ExecutionTimeSeconds;
		public double ProcessorTimeSeconds;
		public uint MemoryConsumedBytes;
		public int APIRequestsIssued;
		public int HttpRequestsIssued;
		/// <summary>
		/// Holds the failure details, alongside Logs, for a run that errors.
		/// </summary>
		public ScriptExecutionError Error;
	}

	[Serializable]
	public class AdCampaignAttribution
	{
		public string Platform;
		public string CampaignId;
		public DateTime AttributedAt;
	}

	[Serializable]
	public class PushNotificationRegistration
	{
		public PushNotificationPlatform? Platform;
		public string NotificationEndpointARN;
	}

	[Serializable]
	public class PlayerLinkedAccount
	{
		/// <summary>
		/// Nullable, so a linked account without a known provider keeps null.
		/// </summary>
		public LoginIdentityProvider? Platform;
		public string PlatformUserId;
		public string Username;
		public string Email;
	}

	[Serializable]
	public class PlayerStatistic
	{
		public string Id;
		public int StatisticVersion;
		public int StatisticValue;
		public string Name;
	}

	/// <summary>
	/// Eight independent switches for what client and server calls may do.
	/// </summary>
	[Serializable]
	public class APISettings
	{
		public bool AllowClientToAddVirtualCurrency;
		public bool AllowClientToSubtractVirtualCurrency;
		public bool AllowClientToPostPlayerStatistics;
		public bool AllowClientToStartGames;
		public bool AllowServerToDeleteUsers;
		public bool UseSandboxPayments;
		public bool UseExternalGameServerProvider;
		public bool AllowNonUniquePlayerDisplayNames;
	}

	[Serializable]
	public class NameId
	{
		public string Name;
		public string Id;
	}

	/// <summary>
	/// Links an event to the trigger and event that caused it; TriggeredEvents flags whether it
	/// produced further events.
	/// </summary>
	[Serializable]
	public class PlayStreamEventHistory
	{
		public string ParentTriggerId;
		public string ParentEventId;
		public bool TriggeredEvents;
	}
}
