/// <summary>
/// Send keeps the email so that a successful registration (status 1) logs the user in with the
/// returned token. USER_ALREADY_EXISTS reports a translated error, and other failures fire no
/// callback.
/// </summary>
public class RegisterHandler : ServerApiHandler<RegisterRequestDTO, RegisterResponseDTO>
{
    private UserService _userService;
    private string _email;

    public override void Send(RegisterRequestDTO dto)
    {
        _userService = Injector.Resolve<UserService>();
        _email = dto.email;
        Post("register", dto);
    }

    public override void OnResponse(RegisterResponseDTO dto)
    {
        if (dto.status == 1)
        {
            _userService.LoginUser(_email, dto.token);
            OnComplete?.Invoke();
            return;
        }

        if (dto.message == "USER_ALREADY_EXISTS")
        {
            OnError?.Invoke(Injector.Resolve<LocalizationService>().Translate("chyba_pouzivatel_existuje"));
            return;
        }
    }
}
