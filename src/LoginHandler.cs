/// <summary>
/// Send keeps the email because the response carries only a token; on status 1 both are passed to
/// LoginUser. USER_NOT_FOUND and USER_LOGIN_FAILED report one translated error, and other failure
/// messages fire no callback.
/// </summary>
public class LoginHandler : ServerApiHandler<LoginRequestDTO, LoginResponseDTO>
{
    private UserService _userService;
    private string _email;

    public override void Send(LoginRequestDTO dto)
    {
        _userService = Injector.Resolve<UserService>();
        _email = dto.email;
        Post("login", dto);
    }

    public override void OnResponse(LoginResponseDTO dto)
    {
        if (dto.status == 1)
        {
            _userService.LoginUser(_email, dto.token);
            OnComplete?.Invoke();
            return;
        }

        if (dto.message == "USER_NOT_FOUND" || dto.message == "USER_LOGIN_FAILED")
        {
            OnError?.Invoke(Injector.Resolve<LocalizationService>().Translate("chyba_nespravny_login"));
            return;
        }
    }
}
