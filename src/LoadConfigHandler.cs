/// <summary>
/// Requests the saved configuration from the "load" route. When status is 1, the returned JSON is
/// applied through ConfigurationService, written to config.json, audio is reset and the UI
/// refreshed before OnComplete fires. INVALID_TOKEN logs the user out and reports a translated
/// error. Any other failure fires no callback.
/// </summary>
public class LoadConfigHandler : ServerApiHandler<LoadConfigRequestDTO, LoadConfigResponseDTO>
{
    public override void Send(LoadConfigRequestDTO dto)
    {
        Post("load", dto);
    }

    public override void OnResponse(LoadConfigResponseDTO dto)
    {
        if (dto.status == 1)
        {
            ConfigurationService config = Injector.Resolve<ConfigurationService>();
            config.LoadUserConfigurationOffline(dto.config);
            config.SaveUserConfigurationToFile();
            AudioUtil.ResetAudioSettings();
            Injector.Resolve<UIGlobal>().RefreshAllOffline();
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
