/// <summary>
/// Posts the configuration to the "save" route and fires OnComplete on status 1. INVALID_TOKEN logs
/// out and reports a translated error; other failures fire no callback.
/// </summary>
public class SaveConfigHandler : ServerApiHandler<SaveConfigRequestDTO, SaveConfigResponseDTO>
{
    public override void Send(SaveConfigRequestDTO dto)
    {
        Post("save", dto);
    }

    public override void OnResponse(SaveConfigResponseDTO dto)
    {
        if (dto.status == 1)
        {
            OnComplete?.Invoke();
            return;
        }

        if (dto.message == "INVALID_TOKEN")
        {
            Injector.Resolve<UserService>().LogoutUser();
            OnError?.Invoke(Injector.Resolve<LocalizationService>().Translate("chyba_neprihlaseny_pouzivatel"));
            return;
        }
    }
}
