/*
 * Base for one request/response pair. The constructor resolves ServerApiBehaviour, so it must be
 * registered in Injector first. Post serializes the request with JsonUtility; reply JSON is parsed
 * as U and passed to OnResponse, while transport errors go straight to OnError.
 */
using System;
using UnityEngine;

public abstract class ServerApiHandler<T, U>
{
    public Action OnComplete;
    public Action<string> OnError;
    private ServerApiBehaviour _serverApiBehaviour;

    public ServerApiHandler()
    {
        _serverApiBehaviour = Injector.Resolve<ServerApiBehaviour>();
    }

    public abstract void Send(T dto);

    protected void Post(string route, object dto)
    {
        _serverApiBehaviour.Post(
            route,
            JsonUtility.ToJson(dto),
            OnCompleted,
            OnErrored
        );
    }

    public abstract void OnResponse(U dto);

    private void OnCompleted(string json)
    {
        OnResponse(JsonUtility.FromJson<U>(json));
    }

    private void OnErrored(string error)
    {
        OnError?.Invoke(error);
        return;
    }
}
