/*
 * Maps each CommandKind value to a new command object through one shared factory instance. The
 * private constructor makes Instance the only way to reach Create.
 */
using System;

internal sealed class CommandFactory
{
    private CommandFactory()
    {
    }

    /// <summary>
    /// Returns a new object on every call, so callers never share command state such as
    /// MailboxReference. ExamineMail yields an ExamineCommand, which is a SelectCommand that sends
    /// EXAMINE instead. Any kind without a case throws InvalidOperationException.
    /// </summary>
    public ImapCommand Create(CommandKind enuRequestType)
    {
        switch (enuRequestType)
        {
            case CommandKind.Append:
                return new ImapAppendCommand();

            case CommandKind.Authenticate:
                return new AuthenticateCommand();

            case CommandKind.Capability:
                return new CapabilityCommand();

            case CommandKind.Check:
                return new CheckCommand();

            case CommandKind.Close:
                return new CloseCommand();

            case CommandKind.Copy:
                return new CopyCommand();

            // 新建文件夹
            case CommandKind.CreateFolder:
                return new CreateCommand();

            // 删除文件夹
            case CommandKind.DeleteFolder:
                return new DeleteCommand();

            case CommandKind.ExamineMail:
                return new ExamineCommand();

            case CommandKind.FolderExpunge:
                return new ExpungeCommand();

            // 列出邮箱中的文件夹
            case CommandKind.ListFolder:
                return new ListFoldersCommand();

            // 登录请求
            case CommandKind.Login:
                return new LoginCommand();

            case CommandKind.Logout:
                return new LogoutCommand();

            // 重命名文件夹
            case CommandKind.RenameFolder:
                return new RenameCommand();

            // 浏览邮箱
            case CommandKind.SelectMail:
                return new SelectCommand();

            case CommandKind.Noop:
                return new NoopCommand();

            // 查询邮件中的文件夹的状态信息
            case CommandKind.FolderStatus:
                return new StatusCommand();

            case CommandKind.Store:
                return new StoreCommand();

            // 订阅文件夹
            case CommandKind.SubscribeFolder:
                return new SubscribeCommand();

            // 取消订阅
            case CommandKind.UnsubscribeFolder:
                return new UnsubscribeCommand();

            case CommandKind.q:
                return new StartTlsCommand();

            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Set by the static field initialiser, so it is ready the first time the class is used.
    /// </summary>
    public static CommandFactory Instance = new CommandFactory();
}
